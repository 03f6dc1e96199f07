/*
 * A kunai dropped from a box. It is launched by impulco, falls until it touches a Chao platform,
 * and then slides with the world along that platform's plataformaAngulo. When the player takes it,
 * it adds quantas kunais, shows a box message through ninjaColetaveis.CaixaPega and flies to the
 * OndeIrKunai target.
 */
using UnityEngine;

public class kunaisCaixa : MonoBehaviour {
    public int quantas = 1;
    public int scoreGanho = 30;
    public GameObject particulas;
    private static GameObject go;
    private Vector3 ondeIr;
    public Vector2 impulco;
    private bool pegado;
    private float lerp;
    private Vector3 moverse = Vector3.zero;


    // Use this for initialization
    void Start() {
        if (go == null) {
            go = GameObject.FindGameObjectWithTag("OndeIrKunai");
        }
        GetComponent<Rigidbody2D>().AddForce(impulco);
    }

    // Update is called once per frame
    void Update() {
        if (pegado) {
            lerp += Time.deltaTime * 3f;
            gameObject.GetComponent<Rigidbody2D>().gravityScale = 0f;
            ondeIr = go.transform.position;
            // The start point is the current position each frame, so the item closes in faster
            // than a straight linear path and lands on the target once lerp reaches 1, about a
            // third of a second.
            transform.position = Vector3.Lerp(transform.position, ondeIr, lerp);
            if (lerp >= 1f) {
                lerp = 0f;
                gameObject.SetActive(false);
            }
        } else {
            transform.Translate(moverse * plataformas.speed * Time.deltaTime);
        }
        // Items that pass x = -15 are deactivated, whether collected or not.
        if (transform.position.x <= -15f) {
            gameObject.SetActive(false);
        }
    }

    private void OnBecameVisible() {
        // Becoming visible resets the item. The launch force is reapplied only if it had been
        // collected, since Start already launched a fresh one.
        Respawnado();
    }

    void OnTriggerEnter2D(Collider2D coll) {
        if (coll.gameObject.tag == "Player" && pegado == false) {
            particulas.SetActive(true);
            ninjaColetaveis ninja = coll.gameObject.GetComponent<ninjaColetaveis>();
            ninja.PegouKunais(quantas, scoreGanho);
            pegado = true;
            ondeIr.x = transform.localPosition.x;
            ondeIr.y = transform.localPosition.y;
            contarMortos.kunaisPegas += quantas;
            ninjaColetaveis.CaixaPega(coll.transform.position);
        } 
        if (coll.gameObject.tag == "Chao") {
            moverse = coll.gameObject.GetComponent<plataformas>().plataformaAngulo;
            Rigidbody2D body = GetComponent<Rigidbody2D>();
            body.gravityScale = 0f;
            body.velocity = Vector2.zero;
        }
    }

    public void Respawnado() {
        gameObject.GetComponent<Rigidbody2D>().gravityScale = 1f;
        moverse = Vector3.zero;
        particulas.SetActive(false);
        if (pegado) {
            GetComponent<Rigidbody2D>().AddForce(impulco);
        }
        pegado = false;
    }

}
