/*
 * Eases the camera toward a point at a fixed x and five units above the ground under the player,
 * with an optional random shake. Tremida sets a static timer shared by every instance; while it
 * runs, Tremer redraws the offsets each frame.
 */
using UnityEngine;

public class cameraSeguir : MonoBehaviour{

    private GameObject foco;
    private Camera aCamera;
    private GameObject[] chaos;
    private float posY;
    private float posX;
    private Vector3 posFoco;


    private float alt;
    private float larg; 
    private static float time;
    // Start is called before the first frame update
    void Start()
    {
        foco = GameObject.FindGameObjectWithTag("Player");
        aCamera = GetComponent<Camera>();
        chaos = GameObject.FindGameObjectsWithTag("Chao");
        // x is fixed here, eight units ahead of the player's start, and is never updated.
        posX = foco.transform.position.x + 8;
    }

    // Update is called once per frame
    void Update()
    {
        if (foco)
        {   
            for(int i = 0 ; i < chaos.Length; i++)
            { 
                float posChaoX;
                float posChaoX0;
                // The span reaches a full collider width on each side of the centre. The first
                // match wins, and setting i to the length ends the loop; if nothing matches, posY
                // keeps its last value.
                posChaoX0 = chaos[i].transform.position.x - chaos[i].GetComponent<BoxCollider2D>().size.x;
                posChaoX = chaos[i].transform.position.x + chaos[i].GetComponent<BoxCollider2D>().size.x;
                if(foco.transform.position.x > posChaoX0 && foco.transform.position.x < posChaoX)
                {
                    posY = chaos[i].transform.position.y + 5;
                    i = chaos.Length;
                } 
            }
            if (time > 0) {
                time -= Time.deltaTime;
                Tremer();
            }
            else {
                if (alt != 0 || larg != 0) {
                alt = 0;
                larg = 0;
                }
            }
           posFoco = new Vector3(posX + larg, posY + alt,transform.position.z);
            // Moves one percent of the remaining distance per frame, so the speed depends on the
            // frame rate.
            aCamera.transform.position = Vector3.Lerp(transform.position,posFoco,0.01f);
        }
        
    }

    void Tremer() {
        // Offsets reach up to ten units either way on both axes.
        alt = Random.Range(-10f, 10f);
        larg = Random.Range(-10f, 10f);
    }

    public static void Tremida(float t) {
        time = t;
    }
}
