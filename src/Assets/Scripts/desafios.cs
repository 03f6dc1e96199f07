/*
 * Challenges panel: Click plays a sound, starts the rise and fade animations and sets the level
 * music. Sumir then hides the panel and sets mostrarMissoes.mostrado, which RespawInimigos needs
 * before it spawns.
 */
using UnityEngine;

public class desafios : MonoBehaviour
{
    public AudioClip somClick;
    private AudioSource esteAudio;
    private Animator anima;
    private bool podeSumir = true;
    public Animator degrade;
    // Start is called before the first frame update
    void Awake()
    {
        esteAudio = GetComponent<AudioSource>();
         anima = GetComponent<Animator>();
    }

    void OnEnable() {
        // Shows the fade overlay each time the panel is enabled.
        degrade.gameObject.SetActive(true);
    }

   public void Click() {
    esteAudio.PlayOneShot(somClick);
        anima.SetBool("subir", true);
        degrade.SetBool("ir", true);
        // Sumir acts once per Click, and once before any Click, since the flag starts true.
        podeSumir = true;
        fase1.fs1.SetMusic();
   }
   public void Sumir() {
       if (podeSumir) {
       this.gameObject.SetActive(false);
       mostrarMissoes.mostrado = true;
       MoveJogador.telaEspecial = false;
       anima.SetBool("subir", false);
       degrade.SetBool("ir", false);
       podeSumir = false;
    }
}
}
