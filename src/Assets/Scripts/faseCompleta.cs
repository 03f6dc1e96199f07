/*
 * Runs the level-complete screen. Passou stops spawning and picks the next-level or challenge
 * button. Premio freezes the animator and shows a prize by level. JaPassou resumes the animator or
 * opens the credits, and Continuar hides the screen and re-enables spawning. MissoeCompletas
 * starts a half-second shake that Update runs and then ends by restoring positions and the
 * animator.
 */
using UnityEngine;
using UnityEngine.UI;
public class faseCompleta : MonoBehaviour
{
    public static faseCompleta faseC;
    public GameObject creditos;
    public GameObject nextFase;
    public GameObject desafios;
    private bool creditosMostrar;
    public Animator animaPremios;
    public Image mis1I;
    public Image mis2I;
    public Image mis3I;
    public Image mis1C;
    public Image mis2C;
    public Image mis3C;
    private AudioSource esteAudio;
    public AudioClip completo;
    public AudioClip premiacao; 
    private Animator anima;
    private Vector2[] pos0 = new Vector2[3];
    private float tTremer;
    private bool normalizar;
    public RectTransform continuar;
    // Start is called before the first frame update
    void Awake()
    {
        pos0[0] = mis1I.rectTransform.anchoredPosition;
        pos0[1] = mis2I.rectTransform.anchoredPosition;
        pos0[2] = mis3I.rectTransform.anchoredPosition;
        anima = GetComponent<Animator>();
        faseC = this;
        esteAudio = GetComponent<AudioSource>();
        // Registers faseC and then hides itself, so other scripts can reach the screen while it is
        // inactive.
        gameObject.SetActive(false);
    }

    void Update() {
        if (tTremer > 0) {
            // Marks that positions need restoring once the shake time runs out.
            if (!normalizar) {
                normalizar = true;
            }
            tTremer -= Time.deltaTime;
            // Each frame picks a new offset of up to five units on both axes.
            float posX = Random.Range(-5f, 5f);
            float posY = Random.Range(-5f, 5f);
            MoverBotoes(posX, posY);
        } else {
            if (normalizar) {
                normalizar = false;
                MoverBotoes(0, 0);
                // The animator, disabled in MissoeCompletas, is switched back on once the images
                // are back in place.
                anima.enabled = true;
            }
        }
    }

    public void OnMissoes() {
        mis1I.gameObject.SetActive(true);
        mis2I.gameObject.SetActive(true);
        mis3I.gameObject.SetActive(true);
    }

    void MoverBotoes(float x, float y) {
        Vector2 posNew = new Vector2(x, y);
        mis1C.rectTransform.anchoredPosition = posNew + pos0[0];
        mis2C.rectTransform.anchoredPosition = posNew + pos0[1];
        mis3C.rectTransform.anchoredPosition = posNew + pos0[2];
    }

    void MostrarPremios() {
        // Prize value is 1 for level 1, 2 for level 2 and 3 for level nvMax; any other level hides
        // the prize image.
        if (fase1.nivelAtual == 1) {
        animaPremios.enabled = true;
        animaPremios.gameObject.GetComponent<Image>().enabled = true;
        animaPremios.SetFloat("premio", 1);
        }
        else if (fase1.nivelAtual == 2) {
            animaPremios.enabled = true;
        animaPremios.gameObject.GetComponent<Image>().enabled = true;
        animaPremios.SetFloat("premio", 2);
        }
        else if (fase1.nivelAtual == fase1.nvMax) {
            animaPremios.enabled = true;
        animaPremios.gameObject.GetComponent<Image>().enabled = true;
        animaPremios.SetFloat("premio", 3);
        }
        else {
            animaPremios.enabled = false;
            animaPremios.gameObject.GetComponent<Image>().enabled = false;
        }
    }
    public void Passou(bool creditosX, bool desafiosIr) {
        // Clears enemies and disables both spawners; Continuar turns them back on.
        RespawInimigos.respIn.TirarInimigos();
        RespawInimigos.respIn.enabled = false;
        respawItens.resp.enabled = false;
        mis1I.gameObject.SetActive(true);
        mis2I.gameObject.SetActive(true);
        mis3I.gameObject.SetActive(true);
        creditos.SetActive(false);
        if (desafiosIr) {
            desafios.SetActive(true);
            this.nextFase.SetActive(false);
            // On the challenge route the continue button is moved to x -465.
            if (continuar.anchoredPosition.x != -465) {
                Vector2 p = continuar.anchoredPosition;
                p.x = -465;
                continuar.anchoredPosition = p;
            }
        }
        else {
            nextFase.SetActive(true);
        }
        
        
        animaPremios.enabled = false;
        animaPremios.gameObject.GetComponent<Image>().enabled = false;
        // JaPassou reads this to choose between resuming the animation and opening the credits.
        creditosMostrar = creditosX;
    } 
    
    public void Premio() {
        // The sound plays only up to nvMax, but the animator is frozen in every case until
        // JaPassou restarts it.
        if (fase1.nivelAtual <= fase1.nvMax) {
        esteAudio.PlayOneShot(premiacao);
        }
         anima.speed = 0;   
        anima.enabled = false; 
        MostrarPremios();
    }

    public void Creditos() {
        desafios.SetActive(false);
        animaPremios.enabled = false;
        animaPremios.gameObject.GetComponent<Image>().enabled = false;
        RespawInimigos.respIn.TirarInimigos();
        RespawInimigos.respIn.enabled = false;
        respawItens.resp.enabled = false;
        creditos.SetActive(true);
        nextFase.SetActive(false);
        fase1.fs1.Canvas1.SetActive(false);
    }

    public void JaPassou(GameObject botao) {
        botao.SetActive(false);
        // Resumes only if Premio froze the animator; with credits pending it opens Creditos
        // instead.
        if (anima.speed == 0 && !creditosMostrar) {
        anima.enabled = true; 
        anima.speed = 1;
        }
        else if (creditosMostrar) {
            Creditos();
        }
    }
    public void MissoeCompletas() {
        fase1.fs1.DiminuirSomFase();
        anima.enabled = false;
        // Half a second of shake, carried out by Update.
        tTremer = 0.5f;
        mis1I.gameObject.SetActive(false);
        mis2I.gameObject.SetActive(false);
        mis3I.gameObject.SetActive(false); 
        esteAudio.PlayOneShot(completo);
    }

    public void Continuar() {
        this.gameObject.SetActive(false);
        fase1.fs1.NormalizarSomDaFase();
        // Calls fase1's Reiniciar and turns the spawners back on; level 1 then shows poderCristal
        // and level 2 shows tresKunais.
        fase1.fs1.Reiniciar();
        RespawInimigos.respIn.enabled = true;
        respawItens.resp.enabled = true;
        if (fase1.nivelAtual == 1) {
            fase1.fs1.poderCristal.SetActive(true);
        }
        else if (fase1.nivelAtual == 2) {
            fase1.fs1.tresKunais.SetActive(true);
        }
    }
}
