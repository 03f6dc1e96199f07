/*
 * Scrolls platforms left while podeIr is set; when one leaves view it is tilted and moved past its
 * partner's right end, so paired platforms leapfrog, sharing a static counter and angle.
 */
using UnityEngine;

public class plataformas : MonoBehaviour {

	public static float speed = 10;
	
	public static bool podeIr;
	public GameObject outraPlataforma;
	plataformas outra;

	//direção do angulo da plataforma
	static float angulo;	
	
	static int passados = 0;
	public float anguloInf = 0;
	private int passadosMax = 0;
	public Vector3 plataformaAngulo;

	
	void Start(){
		outra = outraPlataforma.GetComponent<plataformas>();

		// At anguloInf 0 this gives (-1,0,0), straight left.
		plataformaAngulo = new Vector3(-Mathf.Cos (anguloInf * Mathf.PI/180),Mathf.Sin (anguloInf * Mathf.PI/180),0);
	}

	void Update (){

		if(podeIr == true){
			
			transform.Translate (plataformaAngulo*Time.deltaTime*speed);
			
		}


	}

	void OnBecameInvisible(){
		
		passados++;
		// The int Random.Range excludes 5, so a new angle comes after 2 to 4 exits.
		passadosMax = Random.Range (2,5);
		
		if(passados >= passadosMax){
			
			angulo = Random.Range (-6f,6f);
			passados = 0;

			// Negates a positive angle when the partner is at y 1 or above, and a negative one at
			// -3 or below.
			if(outra.transform.position.y >= 1 && angulo > 0){

				angulo = -angulo;

			}else if(outra.transform.position.y <= -3f && angulo < 0){

				angulo = -angulo;

			}


		}
		anguloInf = angulo;
		transform.eulerAngles = new Vector3(0,0,angulo);

		plataformaAngulo = new Vector3(-Mathf.Cos (anguloInf * Mathf.PI/180),Mathf.Sin (anguloInf * Mathf.PI/180),0);
		
		float x = outraPlataforma.GetComponent<SpriteRenderer>().bounds.extents.x 
			+ outraPlataforma.transform.position.x;
		// Estimates the partner's right-end height from its half-width and tilt.
		float y = outraPlataforma.GetComponent<SpriteRenderer>().bounds.extents.x * Mathf.Sin (outra.anguloInf * Mathf.PI/180)
			+ outraPlataforma.transform.position.y;

		float sx = GetComponent<SpriteRenderer> ().bounds.extents.x * 0.8f;
		float sy = GetComponent<SpriteRenderer>().bounds.extents.x * Mathf.Sin (anguloInf * Mathf.PI/180) * 0.8f;
		
		transform.position = new Vector3 (x+sx, y+sy, 0);

	}

}
