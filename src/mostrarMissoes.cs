/*
 * Plays the level intro. On normal levels it waits one second, plays a sound once and shows five
 * panels in turn: the current-missions sprite, the three missImagens, then nvMissoes for the
 * level. The first four slide down, hold a second and slide back to anchored y 53. The last drops
 * ten times faster to y -150 while growing, plays a start sound and returns. It then clears
 * MoveJogador.telaEspecial and sets mostrado; on challenge levels it instead activates the
 * challenges animator once with the level offset.
 */
using UnityEngine;
using UnityEngine.UI;


public class mostrarMissoes : MonoBehaviour
{

    /// <summary>
    /// Static, so once set it stays set for every instance until something clears it, and the intro
    /// does not replay.
    /// </summary>
    public static bool mostrado = false;

    float delay = 1;
    public Sprite missoesAtuais;
    public Sprite[] nvMissoes;
    public static Sprite[] missImagens = new Sprite[3];
    Image imagem;
    RectTransform move;
    float speed = -238.5f;
    public AudioClip somComecou, somMIssoesAtuais;
    AudioSource esteAudio;
    float tempoX;
    int i;
    bool reiniciado;

    public Animator desafiosAnima;
    public AudioClip desafiosSom;
    void Start()
    {
        move = GetComponent<RectTransform>();
        imagem = GetComponent<Image>();
        esteAudio = GetComponent<AudioSource>();
    }



    void Update()
    {
        if (fase1.nivelAtual < fase1.nvMax )
        {
            if (delay > 0)
            {
                delay -= Time.deltaTime;
            }

            if (!mostrado && delay <= 0)
            {
                if (!reiniciado)
                {
                    reiniciado = true;
                    esteAudio.PlayOneShot(somMIssoesAtuais);
                }

                if (i < 5)
                {
                    if(i == 0)
                    {
                        imagem.sprite = missoesAtuais;
                    }
                    else if(i <= 3)
                    {
                        imagem.sprite = missImagens[i - 1];
                    }
                    else
                    {
                        imagem.sprite = nvMissoes[fase1.nivelAtual];
                    }
                    if (i < 4)
                    {
                        // tempoX stays 0 until the panel reaches y 0, so the hold and the slide
                        // back only start after the descent.
                        if (move.anchoredPosition.y > 0 && tempoX == 0)
                        {
                            move.Translate(new Vector3(0, speed * Time.deltaTime, 0));
                        }
                        else if (tempoX < 1)
                        {
                            tempoX += Time.deltaTime;

                        }
                        else if (move.anchoredPosition.y < 53)
                        {
                            move.Translate(new Vector3(0, -speed * Time.deltaTime, 0));
                        }
                        else
                        {
                            i++;
                            tempoX = 0;
                        }
                    }
                    else
                    {
                        if (move.anchoredPosition.y >= -150 && tempoX == 0)
                        {
                            move.Translate(new Vector3(0, speed * Time.deltaTime * 10, 0));
                            // The scale grows as the panel descends: at y 53 it is 1, and at y -97
                            // it is 1 - 0.5 × (-150) / 150 = 1.5.
                            float escala = 1 - (0.5f * (move.anchoredPosition.y - 53) / 150);
                            move.localScale = new Vector3(escala, escala, 1);
                        }
                        else if (tempoX < 1)
                        {
                            // tempoX is 0 only on the first hold frame, so the start sound plays
                            // once.
                            if (tempoX == 0)
                            {
                                esteAudio.PlayOneShot(somComecou);
                            }
                            tempoX += Time.deltaTime;

                        }
                        else if (move.anchoredPosition.y <= 53 && tempoX >= 1)
                        {
                            move.Translate(new Vector3(0, -speed * Time.deltaTime * 10, 0));
                            float escala = 1 - (0.5f * (move.anchoredPosition.y - 53) / 150);
                            move.localScale = new Vector3(escala, escala, 1);
                        }
                        else
                        {
                            // The last step ends above y 53 with a scale just under 1, so the
                            // scale is set back to exactly 1.
                            move.localScale = new Vector3(1, 1, 1);
                            i++;
                            tempoX = 0;
                        }
                    }
                }
                else
                {
                    MoveJogador.telaEspecial = false;
                    mostrado = true;
                    i = 0;
                    reiniciado = false;
                }
            }
        }
        else
        {
            if (!mostrado && !desafiosAnima.gameObject.activeInHierarchy)
            {
                desafiosAnima.gameObject.SetActive(true);
                esteAudio.PlayOneShot(desafiosSom);
                // For example, nivelAtual 7 with nvMax 5 sets "nv" to 2.
                int nvDesafios = fase1.nivelAtual - fase1.nvMax;
                desafiosAnima.SetFloat("nv", nvDesafios);
            }
        }
    }
}
