/*
 * Handles a pooled obstacle whose kind is tipo, "Cacto" or "Pedra". It counts a jumped cactus when
 * the player passes it while airborne. Once isDie is set it shows mission messages, disables its
 * collider, swaps to the death sprite and hides its shadow, then plays its sound and bumps the
 * matching kill counter a single time before deactivating after 1.5 seconds. Reviver resets all
 * per-life flags so the object can be reused.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class cactoMorte : MonoBehaviour
{
    public string tipo = "Cacto";
    public int scores = 30;
    public bool isDie;
    AudioSource som;
    public AudioClip somMorte;
    public Animator animator;
    Collider2D colliderX;

    public Sprite morte;
    Sprite normal;

    public GameObject cactoMissaoCompleta, sombra;
    mensagensEsp mesagemMissao;
    bool pulado;
    float tempo;

    bool somTocou;

    void Awake()
    {
        som = gameObject.GetComponent<AudioSource>();
        colliderX = gameObject.GetComponent<Collider2D>();
        normal = GetComponent<SpriteRenderer>().sprite;
    }
    void Start()
    {
        // Replaces the prefab reference with this obstacle's own hidden copy, which
        // mensagensEsp.Chamado later shows.
        cactoMissaoCompleta = Instantiate(cactoMissaoCompleta.gameObject);
        cactoMissaoCompleta.SetActive(false);
        mesagemMissao = cactoMissaoCompleta.GetComponent<mensagensEsp>();
    }

    void Update()
    {

        if (!pulado)
        {
            if (transform.position.x <= contarMortos.playerT.position.x)
            {
                MoveJogador playerX = contarMortos.playerT.GetComponent<MoveJogador>();
                if (!playerX.pisandoNoChao && !isDie && tipo == "Cacto")
                {
                    contarMortos.pularCactos++;
                    if (fase1.idMiss[0] == 0 && !fase1.fs1.miss1C)
                    {
                        mesagemMissao.Chamado(transform.position);
                    }
                }
                // pulado is set whether or not the jump counted, so each life gets one check; a
                // cactus passed while the player is on the ground is not counted later.
                pulado = true;
            }
        }
        if (isDie)
        {
            // tempo is still 0 only on the first death frame, because it grows at the end of the
            // same Update, so each message shows once per death.
            if (fase1.idMiss[1] == 3 && tempo == 0 && !fase1.fs1.miss2C && tipo == "Cacto")
            {
                mesagemMissao.Chamado(transform.position);
            }
            if (fase1.idMiss[1] == 5 && tempo == 0 && !fase1.fs1.miss2C && tipo == "Pedra")
            {
                mesagemMissao.Chamado(transform.position);
            }
            colliderX.enabled = false;
            GetComponent<ParticleSystem>().Play();
            GetComponent<SpriteRenderer>().sprite = morte;
            sombra.SetActive(false);
            if (!somTocou)
            {
                som.clip = somMorte;
                som.Play();
                somTocou = true;
                if (tipo == "Cacto")
                {
                    contarMortos.cactosMortos++;
                }
                else if (tipo == "Pedra")
                {
                    contarMortos.pedrasMortas++;
                }
            }
            tempo += Time.deltaTime;
            if (tempo > 1.5f)
            {
                gameObject.SetActive(false);
            }
        }
    }

    void OnBecameInvisible()
    {
        gameObject.SetActive(false);
    }
    public void Reviver()
    {
        isDie = false;
        gameObject.GetComponent<SpriteRenderer>().sprite = normal;
        colliderX.enabled = true;
        som.clip = null;
        tempo = 0;
        somTocou = false;
        pulado = false;
        sombra.SetActive(true);
    }
}
