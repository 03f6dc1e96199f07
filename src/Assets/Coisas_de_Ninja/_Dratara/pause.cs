/*
 * Pause menu actions. Pausing sets Time.timeScale to 0, swaps the menu panels, pauses player audio
 * and lowers the camera music. The other actions undo that or reload the NewFase scene, and each
 * of them sets timeScale back to 1. Start publishes the instance as esteP.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class pause : MonoBehaviour {
    public GameObject pauseUI;
    public GameObject menuUI;
    ninjaColetaveis jogador;
    public AudioSource somPlayer;
    public AudioSource som;
    AudioSource somCamera;
    public AudioClip botaoIniciar;
    public static pause esteP;
    // Use this for initialization
    void Start() {
        esteP = this;
        somCamera = FindObjectOfType<Camera>().GetComponent<AudioSource>();
        Time.timeScale= 1f;
        jogador = gameObject.GetComponent<ninjaColetaveis>();
    }

    // Update is called once per frame
    void Update() {
	}

	public void Pause () {
        // Pausing does nothing while the tutorial runs.
        if (tutorial.tuto == false) {
            Time.timeScale = 0f;
            menuUI.SetActive(false);
            pauseUI.SetActive(true);
            somPlayer.Pause();
            somCamera.volume = 0.25f;
        }
	}

	public void Despause () {
        som.PlayOneShot(botaoIniciar);
		menuUI.SetActive (true);
		pauseUI.SetActive (false);
		Time.timeScale = 1f;
        somCamera.volume = 1f;
        somPlayer.Play();
    }

	public void Menu() {
		SceneManager.LoadSceneAsync ("NewFase");
        som.PlayOneShot(botaoIniciar);
		Time.timeScale = 1f;
	}

	public void Recomecar() {
        MoveJogador.irLogo = true;
        // irLogo is static, so it survives the reload and makes MoveJogador start the run
        // immediately.
        SceneManager.LoadSceneAsync ("NewFase");
        som.PlayOneShot(botaoIniciar);
        Time.timeScale = 1f;
	}

	public void ZerarHistorico() {
		// Clears the stored nvAtual progress to 0 before reloading.
		PlayerPrefs.SetInt ("nvAtual", 0);
        SceneManager.LoadSceneAsync ("NewFase");
        som.PlayOneShot(botaoIniciar);
        Time.timeScale = 1f;
    }
}
