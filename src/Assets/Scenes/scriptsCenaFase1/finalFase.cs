using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Runs with a contarMortos component, fetched from this same GameObject in Start.
/// </summary>
public class finalFase : MonoBehaviour
{
    public Text pontos, recorde;
    public GameObject canvas1, canvas2;
    bool movendoCamera;
    public AudioClip conseguiu, naoConseguiu;
    public AudioSource som;
    contarMortos mortos;
    // Start is called before the first frame update
    void Start()
    {
        // mortos stays null if this GameObject has no contarMortos component.
        mortos = GetComponent<contarMortos>();
    }

    // Update is called once per frame
    void Update()
    {
    }
}
