/*
 * Runs the game-over panel, including the distance shown, the mission icons and a brief shake.
 * missCompletas is static, shared with fase1 (which sets entries as missions finish) and cleared
 * by TudoDoZero. Awake caches references and hides the panel. Each time it is enabled, it shows
 * the distance. In challenge mode (nivelAtual at or past nvMax) it hides all mission icons and
 * moves the buttons.
 */
using UnityEngine;
using UnityEngine.UI;


public class gameover : MonoBehaviour {
    public Text metragem;
    public static bool[] missCompletas = new bool[3];
    public Image[] missoesEstados = new Image[3];
    public Image[] missoesCompletas = new Image[3];

    public static gameover fimDeJogo;
    AudioSource audioDaqui;
    public AudioClip somMissoes;

    RectTransform paiImage;
    bool tremerTela;
    float tempoX;
    public RectTransform botaoJogar, distacia;

    AudioSource musica;

    void Awake() {
        audioDaqui = GetComponent<AudioSource>();
        gameObject.SetActive(false);
        musica = FindObjectOfType<AudioListener>().GetComponent<AudioSource>();
        paiImage = GetComponent<RectTransform>();
        
    }

    private void OnEnable() {
        musica.clip = null;
        
        metragem.text = string.Empty + (int)MoveJogador.metragem;
        if (fase1.nvMax <= fase1.nivelAtual) {
            for (int x = 0; x < missoesEstados.Length; x++) {
                missoesEstados[x].gameObject.SetActive(false);
                missoesCompletas[x].gameObject.SetActive(false);
            }
            distacia.anchoredPosition = new Vector2(200, -300);
            botaoJogar.anchoredPosition = new Vector2(0, -220);
        }
    }

    // Update is called once per frame
    void Update() {
        // The shake lasts about 0.5 s. Each frame it moves the panel to a random offset within ±50
        // on both axes, then resets it to the origin.
        if (tremerTela) {
            TremerTelaGameOver();
            if (tempoX >= .5f) {
                tremerTela = false;
                tempoX = 0;
                PararTremida();
            }
            tempoX += Time.deltaTime;
        }
    }
    
    public void TudoDoZero() {
        missCompletas[0] = false;
        missCompletas[1] = false;
        missCompletas[2] = false;
    }
    /// <summary>
    /// Completed icons appear only for flagged missions and only outside challenge mode.
    /// </summary>
    public void Missoes() {
        for (int x = 0; x < missCompletas.Length; x++) {
            if (missCompletas[x] && fase1.nvMax > fase1.nivelAtual) {
                missoesCompletas[x].gameObject.SetActive(true);
            }
            else {
                missoesCompletas[x].gameObject.SetActive(false);
            }
        }
    }
    void TremerTelaGameOver() {
        float x = Random.Range(-50f, 50f);
        float y = Random.Range(-50f, 50f);
        paiImage.anchoredPosition = new Vector2(x, y);
    }
    void PararTremida() {
        paiImage.anchoredPosition = new Vector2(0, 0);
    }
    /// <summary>
    /// Hides the pending-state icon of each completed mission and shows the rest. If at least one
    /// mission was completed, it plays the mission sound and starts the shake.
    /// </summary>
    public void Susbtituir() {
        //se nivelAtual não passar de NvMax
        if (fase1.nvMax > fase1.nivelAtual) {
            bool completouAlgumaMissao = false;
            for (int x = 0; x < missCompletas.Length; x++) {
                if (missCompletas[x]) {
                    missoesEstados[x].gameObject.SetActive(false);
                    completouAlgumaMissao = true;
                }
                else {
                    missoesEstados[x].gameObject.SetActive(true);
                }
            }
            if (completouAlgumaMissao) {
                audioDaqui.clip = somMissoes;
                audioDaqui.Play();
                tremerTela = true;
            }

        }
    }
}
