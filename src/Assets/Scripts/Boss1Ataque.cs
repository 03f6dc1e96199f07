/*
 * Drives a boss's attacks on a timer with a random roll, and spawns projectiles from a shared
 * enemy pool. Update builds up time and, every timeAcoe seconds, draws a new roll and re-arms the
 * attack. It sets the animator's "ataque" flag when the roll is below chancesAtaque. Ataque takes
 * the first inactive object from a row of RespawInimigos.inimigosX and moves it to saida. It
 * revives and enables that object, plays the attack sound and clears the flag.
 */
using UnityEngine;

public class Boss1Ataque : MonoBehaviour
{
    Animator anim;

    //inteligência artificial
    float timeIA = 1f, variaAcoe;

    public float timeAcoe = 3, chancesAtaque=.5f;
    bool podeAtacar = true;
    bool recicla = false;
    AudioSource som;
    public AudioClip somAtaque;
    public Transform saida;

    RespawInimigos respaw;
    int contBolas = 0;

    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
        som = GetComponent<AudioSource>();
        respaw = FindObjectOfType<RespawInimigos>();
    }

    // Update is called once per frame
    void Update()
    {
        timeIA += Time.deltaTime;

        if (timeIA >= timeAcoe) {
            variaAcoe = Random.value;
            timeIA = 0;
            podeAtacar = true;
        }
        // Example with chancesAtaque .5: a roll of 0.3 starts the attack animation, and a roll of
        // 0.7 waits for the next draw. Clearing podeAtacar stops the flag being set again within
        // the same cycle.
        if (chancesAtaque > variaAcoe && podeAtacar) {
            anim.SetBool("ataque",true);
            podeAtacar = false;
        }
    }

    public void Ataque() {
        // contBolas below 4 takes from row 0 of the pool, and otherwise from row 1. Setting x to
        // 10 ends the search after the first free slot. If all ten slots are active, nothing
        // spawns.
        if (contBolas < 4) {
            for (int x = 0; x < 10; x++) {
                if (!respaw.inimigosX[0, x].activeInHierarchy) {
                    respaw.inimigosX[0, x].transform.position = saida.position;
                    respaw.inimigosX[0, x].GetComponent<inimigoMorte>().Reviver();
                    respaw.inimigosX[0, x].SetActive(true);
                    x = 10;
                }
            }
        } else {
            for (int x =0;x < 10; x++) {
                if(!respaw.inimigosX[1,x].activeInHierarchy) {
                    respaw.inimigosX[1, x].transform.position = saida.position;
                    respaw.inimigosX[1, x].GetComponent<inimigoMorte>().Reviver();
                    respaw.inimigosX[1, x].SetActive(true);
                    x = 10;
                }
            }
        }
        
        som.PlayOneShot(somAtaque);
        som.volume = 0.8f;
        
        // Setting the roll to 1 keeps the attack check false until the next draw, as long as
        // chancesAtaque is no more than 1.
        variaAcoe = 1;
        anim.SetBool("ataque", false);
    }
}
