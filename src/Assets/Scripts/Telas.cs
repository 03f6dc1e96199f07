/*
 * Menu buttons that switch scenes and play a click sound. The level buttons store the target scene
 * under the PlayerPrefs key "ondeIr" and open the "Load" scene; the other buttons load their scene
 * directly.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Telas : MonoBehaviour
{
    public AudioSource som;
    public AudioClip botaoIniciar;
    public AudioClip botaoTutorial;
    
    // Update is called once per frame
    void Update()
    {
        
    }
    public void iniciar() {
        SceneManager.LoadSceneAsync("Load");
        // The key is set after the async load starts; the Load scene becomes active in a later
        // frame, so the key is already stored by then.
        PlayerPrefs.SetString("ondeIr", "NewFase");
        som.PlayOneShot(botaoIniciar);

    }
     /// <summary>
     /// Leaves "ondeIr" unchanged, so Load goes to whichever scene was stored last.
     /// </summary>
     public void Dicas() {
        Load();
        som.PlayOneShot(botaoIniciar);
    }
    public void Fase2() {
        PlayerPrefs.SetString("ondeIr", "Fase 2");
        Load();
        som.PlayOneShot(botaoIniciar);
    }
    public void Fase3()
    {
        PlayerPrefs.SetString("ondeIr", "Fase 3");
        Load();
        som.PlayOneShot(botaoIniciar);
    }
    public void Fase4()
    {
        PlayerPrefs.SetString("ondeIr", "Fase 4");
        Load();
        som.PlayOneShot(botaoIniciar);
    }
    public void historia() {
        SceneManager.LoadSceneAsync("historia");
        som.PlayOneShot(botaoTutorial);
    }
    public void Menu() {
        SceneManager.LoadSceneAsync("Menu");
        som.PlayOneShot(botaoTutorial);
    }
    public void credito() {
        SceneManager.LoadSceneAsync("creditos");
        som.PlayOneShot(botaoTutorial);
    }
    public void loja() {
        SceneManager.LoadSceneAsync("Loja");
        som.PlayOneShot(botaoTutorial);
    }
    void Load() {
        SceneManager.LoadSceneAsync("Load");
    }
}
