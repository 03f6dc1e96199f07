/*
 * Plays the mission-complete banner while mostrar is true. Below the last normal level it slides
 * down at 70 units per second with a one-time sound and holds for one second, then rises to
 * anchored y 70. At that point, if mission 3 is complete, it opens the level-complete screen, and
 * it then resets for the next call.
 */
using UnityEngine;

public class missoesCompletas : MonoBehaviour
{
    float time;
    bool tocou;
    public bool mostrar;
    RectTransform move;
    float speed = -70;
    public AudioClip audioConcluido;
    AudioSource audioSour;

    void Start()
    {
        move = GetComponent<RectTransform>();
        audioSour = GetComponent<AudioSource>();
    }

    void Update()
    {
        if (mostrar)
        {
            if (move.anchoredPosition.y > 0 && time == 0 && fase1.nivelAtual < fase1.nvMax)
            {
                if (!tocou)
                {
                    audioSour.clip = audioConcluido;
                    audioSour.Play();
                    tocou = true;
                }
                move.Translate(new Vector3(0, speed * Time.deltaTime, 0));
            }
            else if (time < 1 && fase1.nivelAtual < fase1.nvMax)
                time += Time.deltaTime;
            else
                if (move.anchoredPosition.y < 70)
                    move.Translate(new Vector3(0, -speed * Time.deltaTime, 0));
                else
                {
                    if (fase1.fs1.miss3C)
                    {
                        faseCompleta.faseC.gameObject.SetActive(true);
                        // With nvMax 5, level 5 or lower gives Passou(false, false), levels 6 and
                        // 7 give (false, true), and level 8 or later gives (true, true).
                        if (fase1.nivelAtual < fase1.nvMax + 3)
                        {
                            if (fase1.nivelAtual <= fase1.nvMax)
                            {
                                faseCompleta.faseC.Passou(false, false);
                            }
                            else
                            {
                                faseCompleta.faseC.Passou(false,  true);
                            }
                            
                        }
                        else
                        {
                            faseCompleta.faseC.Passou(true, true);
                        }
                    }
                    mostrar = false;
                    time = 0;
                    tocou = false;
                }
        }
    }
}
