using UnityEngine;
using UnityEngine.SceneManagement;
public class Restarter : MonoBehaviour
{
    private AudioSource som;
    public AudioClip botaoVolta;
    // Start is called before the first frame update
    void Start()
    {
        som = GetComponent<AudioSource>();
    }
      public void jogarDeNovo() {
        // Static values survive a scene load, so they are reset before loading.
        MoveJogador.irLogo = true;
        MoveJogador.metragem = 0;
        SceneManager.LoadScene("NewFase");
        som.PlayOneShot(botaoVolta);
    }
    // Update is called once per frame
    void Update()
    {
        // Releasing either button restarts.
        if (Input.GetButtonUp("Ataque") || Input.GetButtonUp("Start")) {
        jogarDeNovo();
        }
    }
}
