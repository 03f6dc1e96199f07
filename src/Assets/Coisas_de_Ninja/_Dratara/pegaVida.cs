/*
 * A health pickup that is thrown upward when created, lands on a Chao platform and then slides
 * with the world along that platform's plataformaAngulo. Touching the player heals through
 * ninjaColetaveis.PegouVida, stops the animation and hides the sprite, and the object deactivates
 * one second later.
 */
using UnityEngine;

public class pegaVida : MonoBehaviour {
    public int recupera = 10;
    public int scoreGanho = 30;
    private bool pegado;
    private float tempo;
    private Sprite desa;
    private Animator anima;
    private Vector3 moverse = Vector3.zero;

    // Use this for initialization
    void Start() {
        anima = GetComponent<Animator>();
        desa = GetComponent<SpriteRenderer>().sprite;
        GetComponent<Rigidbody2D>().AddForce(new Vector2(0, 600f));
        GetComponent<Rigidbody2D>().gravityScale = 1f;
    }

    // Update is called once per frame
    void Update() {
        if (pegado) {
            tempo += Time.deltaTime;
            if (tempo >= 1f) {
                gameObject.SetActive(false);
            }
        } else {
            transform.Translate(moverse * Time.deltaTime * plataformas.speed);
        }
        // Deactivated once it passes x = -18, collected or not.
        if (transform.position.x <= -18f) {
            gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Becoming visible restores the pickup for reuse: the animation and sprite return and gravity
    /// resumes. The upward force is reapplied only if it had been collected, since Start already
    /// launched a fresh one.
    /// </summary>
    private void OnBecameVisible() {
        anima.enabled = true;
        moverse = Vector3.zero;
        GetComponent<SpriteRenderer>().sprite = desa;
        if (pegado) {
            GetComponent<Rigidbody2D>().AddForce(new Vector2(0, 600f));
        }
        GetComponent<Rigidbody2D>().gravityScale = 1f;
        pegado = false;
        tempo = 0f;
    }

    /// <summary>
    /// pegado guards against healing twice while the hidden pickup waits out its one second.
    /// </summary>
    void OnTriggerEnter2D(Collider2D coll) {
        if (coll.gameObject.tag == "Player" && pegado == false) {
            ninjaColetaveis ninja = coll.gameObject.GetComponent<ninjaColetaveis>();
            ninja.PegouVida(recupera, scoreGanho);
            pegado = true;
            anima.enabled = false;
            gameObject.GetComponent<SpriteRenderer>().sprite = null;
        }
        if (coll.gameObject.tag == "Chao") {
            moverse = coll.gameObject.GetComponent<plataformas>().plataformaAngulo;
            Rigidbody2D body = GetComponent<Rigidbody2D>();
            body.gravityScale = 0f;
            body.velocity = Vector2.zero;
        }
    }
}
