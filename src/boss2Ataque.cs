/*
 * Every timeAcoe seconds the boss draws a random number and, if it falls below chancesAtaque,
 * turns on the "atirar" animator flag. Ataque then clears that flag, takes the first inactive
 * object from one row of the RespawInimigos grid and places it at the boss. It revives that object
 * through cactoMorte, activates it and plays the attack sound.
 */
using UnityEngine;

public class boss2Ataque : MonoBehaviour
{
    public float timeAcoe = 3, chancesAtaque = 0.6f;
    float variaAcoe, timeIA = 1;
    bool podeAtacar = true, recicla;
    AudioSource som;
    public AudioClip somAtaque;

    Transform saida;
    RespawInimigos respaw;
    Animator anima;

    int contBolas;

    void Start()
    {
        anima = GetComponent<Animator>();
        som = GetComponent<AudioSource>();
        respaw = FindObjectOfType<RespawInimigos>();
        saida = GetComponentInChildren<Transform>();
    }

    void Update()
    {
        timeIA += Time.deltaTime;
        if (timeIA >= timeAcoe)
        {
            variaAcoe = Random.value;

            timeIA = 0;

            podeAtacar = true;
        }
        if (chancesAtaque > variaAcoe && podeAtacar)
        {
            anima.SetBool("atirar", true);
            podeAtacar = false;
        }


    }
    public void Ataque()
    {
        anima.SetBool("atirar", false);
        // The row index is the length of respaw.inimigos, and only the first 10 slots of that row
        // are scanned.
        int conta = respaw.inimigos.Length;
        for (int i = 0; i < 10; i++)
        {
            if (!respaw.inimigosX[conta, i].activeInHierarchy)
            {
                respaw.inimigosX[conta, i].transform.position = saida.position;
                respaw.inimigosX[conta, i].GetComponent<cactoMorte>().Reviver();
                respaw.inimigosX[conta, i].SetActive(true);
                // Setting i to 10 stops the loop after one spawn; if all 10 slots are active
                // nothing spawns, but the sound still plays.
                i = 10;
            }
        }

        som.PlayOneShot(somAtaque);
        som.volume = 0.8f;
        variaAcoe = 1;
    }
}
