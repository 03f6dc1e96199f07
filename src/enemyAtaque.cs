/*
 * Moves the object along moverse, scaled by plataformas.speed. On a "Chao" trigger while falling,
 * it takes the platform's angle as its direction, matches the platform's rotation and stops
 * falling. On touching the player, it marks its cactoMorte dead and deals dano if the player still
 * has life.
 */
using UnityEngine;

public class enemyAtaque : MonoBehaviour
{
    public Vector3 moverse;
    public int dano = 20;

    cactoMorte morte;
    Rigidbody2D esteC;

    void Start()
    {
        morte = GetComponent<cactoMorte>();
        esteC = GetComponent<Rigidbody2D>();
    }

	void Update ()
    {
        transform.Translate(moverse * Time.deltaTime * plataformas.speed);
	}

    void OnBecameVisible()
    {
        esteC.gravityScale = 1;
    }

    void OnTriggerStay2D(Collider2D coll)
    {
        if(coll.gameObject.tag == "Chao" && esteC && esteC.gravityScale != 0)
        {
            moverse = coll.GetComponent<plataformas>().plataformaAngulo;
            Vector3 dif = coll.transform.eulerAngles - transform.eulerAngles;
            transform.Rotate(dif);
            esteC.velocity = Vector2.zero;
            esteC.gravityScale = 0;
        }
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        if(coll.gameObject.tag == "Player")
        {
            tiraLife vidaatk = coll.GetComponent<tiraLife>();
            morte.isDie = true;
            if (vidaatk.vidaAtual > 0)
                vidaatk.TakeDamage(dano);
        }
    }
}
