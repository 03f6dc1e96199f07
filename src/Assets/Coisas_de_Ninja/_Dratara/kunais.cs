/*
 * A kunai pickup placed in the level. When the player touches it, it adds to the player's count
 * through ninjaColetaveis and to contarMortos.kunaisPegas, then flies to the object tagged
 * OndeIrKunai and deactivates. Respawnado returns it to its stored local position for reuse.
 */
using UnityEngine;

public class kunais : MonoBehaviour {
    public int quantas = 1;
    public int scoreGanho = 30;
    public Vector3 posiInicial;
    private GameObject particulas;
    private static GameObject go;
    private Vector3 posi0;
    private Vector3 ondeIr;
    private bool pegado;
    private float lerp;
    private contarMortos contador;
    // Use this for initialization
    void Start() {
        particulas = GetComponentInChildren<ParticleSystem>().gameObject;
        contador = FindObjectOfType<contarMortos>();
        posiInicial = transform.localPosition;
        // The target is a static field looked up only once and shared by every kunai.
        if (go == null) {
            go = GameObject.FindGameObjectWithTag("OndeIrKunai");
        }
    }

    // Update is called once per frame
    void Update() {
        if (pegado) {
            // The flight takes a quarter second because lerp grows by 4 per second. The start
            // point is captured on the first frame, while lerp is still 0, and the target position
            // is reread each frame.
            if (lerp >= 1f) {
                lerp = 0f;
                gameObject.SetActive(false);
            } else if (lerp == 0f) {
                posi0 = transform.position;
            }
            lerp += Time.deltaTime * 4;
            ondeIr = go.transform.position;
            transform.position = Vector3.Lerp(posi0, ondeIr, lerp);
        }
    }

    void OnTriggerEnter2D(Collider2D coll) {
        if (coll.gameObject.tag == "Player" && pegado == false) {
            particulas.SetActive(true);
            ninjaColetaveis ninja = coll.gameObject.GetComponent<ninjaColetaveis>();
            ninja.PegouKunais(quantas, scoreGanho);
            pegado = true;
            ondeIr.x = transform.localPosition.x;
            ondeIr.y = transform.localPosition.y;
            // Adds one per pickup, whatever quantas is.
            contarMortos.kunaisPegas += 1;
        } else {
            if (coll.gameObject.tag == "Chao") {
                GetComponent<Rigidbody2D>().gravityScale = 0f;
                GetComponent<Rigidbody2D>().velocity = Vector2.zero;
            }
        }
    }

    public void Respawnado() {
        pegado = false;
        particulas.SetActive(false);
        transform.localPosition = posiInicial;
    }
}
