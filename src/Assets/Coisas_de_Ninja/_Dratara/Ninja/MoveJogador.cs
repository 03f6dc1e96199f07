/*
 * Drives the runner player each frame: it checks for ground, plays the walking and jump sounds,
 * handles jump input, counts distance, runs a timed dash and sizes a shadow while the player is
 * airborne. The player does not move forward; the world does, so normal and dash speeds are
 * written into the shared static plataformas.speed. Whether the run is active comes from the
 * static podeIr flags, which Vai sets and other scripts clear. Start needs sombra assigned,
 * because it records the shadow's starting scale and height before any scaling.
 */
using UnityEngine;

public class MoveJogador : MonoBehaviour {
	public static bool telaEspecial = true;
	/// <summary>
	/// Ground collider found by this frame's check, or null in the air; outrasAcoes reads it to
	/// tilt shots along the slope.
	/// </summary>
	public static Collider2D chaoAgora;
    public static float velocidadeOriginal = 10f;
    /// <summary>
    /// Static, so it survives a scene reload; when set, Start begins the run at once and then
    /// clears it.
    /// </summary>
    public static bool irLogo;
	public static float metragem;
    public UnityEngine.UI.Text metros;
	public Animator animador;
	public Rigidbody2D jogadorRigidbody;
	public int forcaPulo;
	public Transform checarChao;
	public bool pisandoNoChao;
	public LayerMask chao;
	public AudioSource som;
	public AudioSource somFase;
	public AudioClip pular;
    public AudioClip andar;
    public AudioClip indoFase;
	public GameObject canvas1;
	public static bool podeIr;
	public GameObject fase;
	public bool andandoSom;
	private bool controlAux;
	/// <summary>
	/// Multiplier on velocidadeOriginal during a dash: with the default 10 the world moves at 40.
	/// </summary>
	private float dash = 4f;
	private buffs buf;
	private float tempo;
	private tiraLife life;

	private void Start() {
        life = GetComponent<tiraLife>();
        sizeSombra0 = sombra.transform.localScale;
        distOrg = sombra.transform.localPosition.y;
        if (irLogo) {
            Vai();
            irLogo = false;
        } else {
            plataformas.podeIr = false;
            podeIr = false;
        }
        buf = gameObject.GetComponent<buffs> ();
	}

	private void Update() {
		// A dash lasts while the animator's dashCat bool is set: tempo accumulates until it passes
		// 0.4 seconds, then the bool is cleared. On the next frame the else branch zeroes tempo
		// and restores normal speed, which is what lets Pular start another dash, since it
		// requires tempo == 0.
		if (animador.GetBool ("dashCat")) {
			if (tempo <= .4f) {
				tempo += Time.deltaTime;
				plataformas.speed = dash * velocidadeOriginal;
			} else {
				animador.SetBool ("dashCat", false);
			}
		} else {
			if (plataformas.speed != velocidadeOriginal) {
				tempo = 0f;
				animador.speed = 1f;
				plataformas.speed = velocidadeOriginal;
			}
		}

		// The walking loop starts once on landing while running; andandoSom keeps it from
		// restarting every frame.
		if (pisandoNoChao && andandoSom == false && podeIr) {
			som.loop = true;
			som.clip = andar;
            som.Play ();
            andandoSom = true;
        }

		// In the air or during the tutorial, playing a null clip stops the loop. The jump sound
		// and flag reset happen only outside the tutorial, so during the tutorial andandoSom stays
		// true and the loop is not restarted.
		if (pisandoNoChao == false || tutorial.tuto) {
            if (andandoSom) {
                som.clip = null;
                som.Play ();
                if (tutorial.tuto == false) {
                    som.PlayOneShot (pular);
                    andandoSom = false;
                }
            }
            
        }

        // A 0.1-unit circle at checarChao is tested against the chao layers; a hit means the
        // player is grounded.
        chaoAgora = Physics2D.OverlapCircle(checarChao.position, 0.1f, chao);

		if (chaoAgora) {
			if (pisandoNoChao == false) {
				pisandoNoChao = true;
			}
		} else if (pisandoNoChao) {
			pisandoNoChao = false;
		}

        if (podeIr) {
            animador.SetBool("danca", false);
			if (telaEspecial == false) {
				// Distance grows at a quarter of the world speed: at speed 10 that is 2.5 per
				// second, and a 0.4 second dash at 40 adds 4.
				metragem += plataformas.speed * Time.deltaTime/4;
				metros.text = ": " + (int)metragem;
			}
            // controlAux makes the jump fire on the edge: holding the axis at 1 calls Pular once,
            // and it is re-armed only after the axis leaves 1.
            if (Input.GetAxisRaw("Pulo") == 1f) {
                if (controlAux == false && pisandoNoChao) {
                    Pular();
                    controlAux = true;
                }
            } else {
                if (controlAux) {
                    controlAux = false;
                }
            }
        } else {
            animador.SetBool("danca", true);
            som.Pause();
        }

        animador.SetBool("pular", !pisandoNoChao);
        if (pisandoNoChao || life.isDead) {
            if (sombra.activeInHierarchy) {
                sombra.SetActive(false);
            }
        } else {
            if (!sombra.activeInHierarchy) {
                sombra.SetActive(true);
            }
            // Scale is the starting scale times distOrg divided by the shadow's current local
            // height, so if that height doubles, the scale halves.
            sombra.transform.localScale = sizeSombra0 * distOrg / sombra.transform.localPosition.y;
        }
    }

	/// <summary>
	/// Outside the tutorial, a normal jump needs ground and an xPoder other than 2. With xPoder 2
	/// it starts a dash instead, and only when tempo is 0.
	/// </summary>
	public void Pular() {
        if (tutorial.tuto == false) {
            if (pisandoNoChao && buf.xPoder != 2) {
                jogadorRigidbody.AddForce(new Vector2(0f, forcaPulo));
            } else if (buf.xPoder == 2 && tempo == 0f) {
                som.PlayOneShot(buf.pumaSom);
                animador.speed = 5f;
                animador.SetBool("dashCat", true);
            }
        }
        
    }

	/// <summary>
	/// Starts the run by showing canvas1 and fase, playing the start clip on somFase and opening
	/// both podeIr flags, which Update needs before it accepts input or counts distance.
	/// </summary>
	public void Vai() {
		canvas1.SetActive (true);
		somFase.clip = indoFase;
		somFase.Play ();
		podeIr = true;
		plataformas.podeIr = true;
		fase.SetActive (true);
	}
    public GameObject sombra;
    private Vector3 sizeSombra0;
    private float distOrg;
}
