/*
 * Moves a pooled rolling obstacle left across the screen and handles its death and its effects on
 * the missions. Start makes its own inactive copy of the mission-message prefab. Update counts the
 * jump over the player for mission 4 once the obstacle passes the player's x. It counts the kill
 * once on death, then disables the object 0.6 s later or when it falls below y -13. A collision
 * with the player either kills it or damages the player. OnBecameVisible resets the per-use state
 * so a reused pool object starts fresh.
 */
using UnityEngine;

public class bolaMove : MonoBehaviour
{
    inimigoMorte inimigoMorte;
    public float speed = 10f;
    public float rotation = 180f;
    public int dano = 10;
    bool mover = true;

    public GameObject missaoCompleta;
    mensagensEsp mesagemMissao;

    bool pulado;

    AudioSource somSaida;
    // Start is called before the first frame update
    void Start() {
        somSaida = GetComponent<AudioSource>();
        inimigoMorte = gameObject.GetComponent<inimigoMorte>();
        missaoCompleta = Instantiate(missaoCompleta.gameObject);
        missaoCompleta.SetActive(false);
        mesagemMissao = missaoCompleta.GetComponent<mensagensEsp>();

        esteBody = GetComponent<Rigidbody2D>();

    }
    Rigidbody2D esteBody;
    // Update is called once per frame
    float tempoMorte;
    void Update() {

        // pulado makes each pass count once per activation. It counts as a jump only if the player
        // is airborne at that moment.
        if (!pulado) {
            if (this.transform.position.x <= contarMortos.playerT.position.x) {
                MoveJogador m = contarMortos.playerT.GetComponent<MoveJogador>();
                if (!m.pisandoNoChao && fase1.idMiss[0] == 4 && !fase1.fs1.miss1C) {
                    mesagemMissao.Chamado(this.transform.position);

                    contarMortos.pulaBolas++;
                }
                pulado = true;
            }
        }

        if (mover && !inimigoMorte.animator.GetBool("drop")) {
            // World speed is added to the object's own speed, so the obstacle closes in faster as
            // the platforms speed up. Movement stops while the animator's "drop" flag is set.
            transform.position -= new Vector3(speed + plataformas.speed, 0, 0) * Time.deltaTime;

            esteBody.MoveRotation(esteBody.rotation + rotation * Time.deltaTime);
        }


        if (inimigoMorte.isDie) {
            transform.Rotate(0, 0, 0, Space.Self);
            mover = false;
            gameObject.GetComponent<ParticleSystem>().Play();

            // tempoMorte is still 0 only on the first death frame, so the mission message and the
            // kill count happen exactly once. Later frames add time until the 0.6 s cutoff.
            if (fase1.idMiss[1] == 1 && tempoMorte == 0 && !fase1.fs1.miss2C) {
                mesagemMissao.Chamado(transform.position);
            }

            if (tempoMorte == 0) {
                contarMortos.inimigosMortos++;
            }
            tempoMorte += Time.deltaTime;
            if (tempoMorte >= 0.6f) {
                gameObject.SetActive(false);
                somSaida.clip = null;
            }
        }
        if (gameObject.transform.position.y < -13) {
            gameObject.SetActive(false);
        }
    }

    private void OnCollisionEnter2D(Collision2D coll) {
        if (coll.gameObject.tag == "Player") {
            // After the first contact this obstacle stops colliding with the player. Either the
            // kill or the damage is applied once per contact.
            Physics2D.IgnoreCollision(coll.gameObject.GetComponent<Collider2D>(), GetComponent<Collider2D>());
            buffs poderes = coll.gameObject.GetComponent<buffs>();
            MoveJogador m = coll.gameObject.GetComponent<MoveJogador>();
            // The obstacle dies only when three things hold: the contact normal points down, the
            // player's xPoder is 1 and the player is not on the ground. Otherwise a living
            // obstacle damages a player whose life is still above 0.
            if (coll.contacts[0].normal.y < 0f && poderes.xPoder == 1 && !m.pisandoNoChao) {

                inimigoMorte.isDie = true;
            }
            else if (!inimigoMorte.isDie) {
                tiraLife vidaPLayer = coll.gameObject.GetComponent<tiraLife>();
                if (vidaPLayer.vidaAtual > 0) {
                    vidaPLayer.TakeDamage(dano);
                }
            }
        }
        if (coll.gameObject.tag == "Boss") {
            Physics2D.IgnoreCollision(coll.gameObject.GetComponent<Collider2D>(), GetComponent<Collider2D>());
        }
    }
    private void OnBecameInvisible() {
        gameObject.SetActive(false);
    }

    private void OnBecameVisible() {
        mover = true;
        tempoMorte = 0;
        pulado = false;
        esteBody.freezeRotation = false;
    }
}
