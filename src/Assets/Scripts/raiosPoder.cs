/*
 * A damaging trigger: Respaw moves it to a point and switches it on, and a Player touching it
 * loses dano life.
 */
using UnityEngine;

public class raiosPoder : MonoBehaviour
{
    public int dano = 20;

    public void Respaw(Vector3 posicao)
    {
        transform.position = posicao;
        gameObject.SetActive(true);
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "Player")
        {
            coll.GetComponent<tiraLife>().TakeDamage(dano);
        }
    }
}
