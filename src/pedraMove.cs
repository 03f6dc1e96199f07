/*
 * Works beside enemyAtaque: leaving the screen restores gravity. While resting on a "Chao" trigger
 * before it has a direction (moverse.x of 0), it stops falling and takes the platform's angle as
 * enemyAtaque's direction.
 */
using UnityEngine;

public class pedraMove : MonoBehaviour
{
    Rigidbody2D corpo;
    enemyAtaque ataque;

    void Start()
    {
        corpo = GetComponent<Rigidbody2D>();
        ataque = GetComponent<enemyAtaque>();
    }

    void Update()
    {

    }

    void OnBecameInvisible()
    {
        corpo.gravityScale = 1;
    }
    void OnTriggerStay2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "Chao")
        {
            if (ataque.moverse.x == 0)
            {
                plataformas plataX = coll.GetComponent<plataformas>();

                corpo.gravityScale = 0;
                corpo.velocity = Vector2.zero;
                ataque.moverse = plataX.plataformaAngulo;
                print(3);

            }
        }
    }
}
