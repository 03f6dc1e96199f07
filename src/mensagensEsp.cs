/*
 * Chamado moves the message to a point and shows it. Each frame it fades from white to clear over
 * tempo seconds while rising 5 / tempo units per second, then hides itself.
 */
using UnityEngine;

public class mensagensEsp : MonoBehaviour
{
    public float tempo = 1;
    SpriteRenderer render;
    float tTransp;

    void Start()
    {
        render = GetComponent<SpriteRenderer>();
    }

    void Update()
    {
        render.color = Color.Lerp(Color.white, Color.clear, tTransp);
        tTransp += Time.deltaTime / tempo;
        transform.Translate(Vector2.up * Time.deltaTime * 5 / tempo);
        if (tTransp > 1)
        {
            gameObject.SetActive(false);
        }
    }

    public void Chamado(Vector2 t)
    {
        transform.position = t;
        tTransp = 0;
        gameObject.SetActive(true);
    }
}
