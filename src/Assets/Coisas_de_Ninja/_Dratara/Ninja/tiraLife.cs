/*
 * Tracks the player's health and handles damage, death and revival. TakeDamage lowers vidaAtual
 * and flags a hit. Update turns that flag into a one-frame red flash and sound, fades the flash,
 * and ends the damage animation after 0.3 seconds. Death stops the run by disabling MoveJogador,
 * zeroing plataformas.speed and swapping the camera music. ReviveAgora reverses those steps and
 * restores full health.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class tiraLife : MonoBehaviour {
    public int vidaAtual;
    public Slider vidaSlider;
    public Image damageImage;
    public int vidaMax = 100;
    public float flashSpeed = 5f;
    public Color flashColor = new Color(1f, 0f, 0f, 0.1f);
    private AudioSource daCamera;
    public AudioSource som;
    public AudioClip dano;

    Animator anim;
    MoveJogador moveJogador;
    buffs poder;
    public bool isDead;
    bool damaged;
    public static int mortes;
    private float tempoMorte;
    public AudioClip morteSom;
    private float speedX;
    private AudioClip clipX;
    private float tempoDano;
    public GameObject canvas;
    public GameObject gameOverCanvas;
    public GameObject continueObjeto;
    private Renderer reder;
    private ParticleSystem particula;
    public static tiraLife tiraLifeX;
    
    void Awake() {
        anim = GetComponent<Animator>();
        moveJogador = GetComponent<MoveJogador>();
        poder = GetComponent<buffs>();
        vidaAtual = vidaMax;
        daCamera = FindObjectOfType<Camera>().GetComponent<AudioSource>();
        reder = GetComponent<Renderer>();
        particula = GetComponent<ParticleSystem>();
        tiraLifeX = this;
    }

    void Update() {
        // Clamps any overhealing from pickups once per frame.
        if (vidaAtual > vidaMax) {
            vidaAtual = vidaMax;
        } 
        if (damaged) {
            damageImage.color = flashColor;
            som.PlayOneShot(dano);
            som.volume = .5f;
        } else {
            damageImage.color = Color.Lerp(damageImage.color, Color.clear, flashSpeed * Time.deltaTime);
        }
        // damaged lasts a single frame, so the hit sound plays once per TakeDamage call.
        damaged = false;
        if (anim.GetBool("dano")) {
            if (tempoDano < .3f) {
                tempoDano += Time.deltaTime;
            } else {
                anim.SetBool("dano", false);
            }
        }

    }

    public void TakeDamage(int amount) {
        // Damage is skipped only when xPoder is 2 and the animator's transforma is 2 at the same
        // time; either condition alone still lets damage through.
        if (poder.xPoder != 2 || anim.GetInteger ("transforma") != 2) {
            if (isDead == false) {
                damaged = true;
                vidaAtual -= amount;
                vidaSlider.value = vidaAtual;
                anim.SetBool("dano", true);
                tempoDano = 0f;
                cameraSeguir.Tremida(.5f);
                if (vidaAtual <= 0) {
                    Death();
                }
            }
        }
    }
    static bool podeReviver = true;
    void Death() {
        tempoMorte = 0f;
        isDead = true;
        canvas.SetActive(false);
        moveJogador.sombra.SetActive(false);
        moveJogador.enabled = false;
        plataformas.speed = 0f;
        reder.enabled = false;
        particula.Play();
        Time.timeScale = 1f;
        // The running music clip is saved so that ReviveAgora can resume it.
        clipX = daCamera.clip;
        daCamera.clip = morteSom;
        daCamera.Play();
        // podeReviver flips on every death, so the continue option stays visible on the first
        // death, is hidden on the next, and alternates after that. Being static, it carries over
        // scene reloads.
        if (podeReviver) {
            
        } else {
            continueObjeto.SetActive(false);
        }
        podeReviver = !podeReviver;
        gameOverCanvas.SetActive(true);
        MoveJogador.podeIr = false;
    }

	/// <summary>
	/// Reverses what Death changed: enemies are removed through RespawInimigos, the renderer and
	/// HUD return, health resets to vidaMax, movement is re-enabled and the saved music clip plays
	/// again.
	/// </summary>
	public void ReviveAgora() {
        RespawInimigos.respIn.TirarInimigos();
        reder.enabled = true;
        particula.Stop ();
		MoveJogador.podeIr = true;
		isDead = false;
        canvas.SetActive (true);
		gameOverCanvas.SetActive (false);
		vidaAtual = vidaMax;
		vidaSlider.value = vidaAtual;
		moveJogador.enabled = true;
		plataformas.speed = speedX;
		AudioSource camera = FindObjectOfType<AudioListener> ().GetComponent<AudioSource>();
		camera.clip = clipX;
		camera.Play ();
	}
}
