/*
 * A shot that flies along its local right at speed units a second; hitting an enemy, a cactus or a
 * boss marks or damages that target and deactivates the shot.
 */
using UnityEngine;

public class tiroMove : MonoBehaviour
{
    public float speed = 30f;
    public int dano = 10;

    void Update()
    {
        transform.Translate(Vector3.right * speed * Time.deltaTime);
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        inimigoMorte inimigo = coll.GetComponent<inimigoMorte>();
        cactoMorte cacto = coll.GetComponent<cactoMorte>();
        hpBoss boss = coll.GetComponent<hpBoss>();
        if (inimigo)
        {
            inimigo.isDie = true;
        }
        if (cacto)
        {
            cacto.isDie = true;
        }
        if (boss)
        {
            boss.TakeDamage(dano);
        }
        if (inimigo || cacto || boss)
        {
            gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Leaving the camera view also just deactivates it; the object is never destroyed here.
    /// </summary>
    void OnBecameInvisible()
    {
        gameObject.SetActive(false);
    }
}
