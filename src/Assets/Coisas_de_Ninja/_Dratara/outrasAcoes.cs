/*
 * Handles the player's shooting. Start pools 15 kunai shots and 15 cat shots, and Update fires on
 * the Ataque button while MoveJogador.podeIr is set. With xPoder 0, a shot spends kunais and is
 * angled to the current ground. With xPoder 2, Atirar only starts the atirar animation, and
 * AtiraGato releases the cat shot. QuemPodeIr hands out pooled objects and grows a pool when every
 * entry is active.
 */
using System.Collections.Generic;
using UnityEngine;

public class outrasAcoes : MonoBehaviour {
    public GameObject tiro;
    public GameObject tiroGato;
    public AudioSource som;
    public AudioClip somtiro;
    public AudioClip somTiroGato;
    #region tirosVariaveis
    ninjaColetaveis ninjaColetaveis;
    buffs poderes;
    public Transform pos;
    Animator anima;
    List<GameObject> tiros;
    List<GameObject> tirosGato;
    #endregion
    // Use this for initialization
    void Start() {
        tiros = new List<GameObject>();
        tirosGato = new List<GameObject>();
        for (int i = 0; i < 15; i++) {
            tiros.Add(Instantiate(tiro));
            // Pooled instances start inactive so that QuemPodeIr treats them as free.
            tiros[i].SetActive(false);

            tirosGato.Add(Instantiate(tiroGato));
            tirosGato[i].SetActive(false);
        }
        ninjaColetaveis = gameObject.GetComponent<ninjaColetaveis>();
        poderes = gameObject.GetComponent<buffs>();
        anima = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update() {
        if (Input.GetButtonDown("Ataque")) {
            if (MoveJogador.podeIr) {
                Atirar();
            }
        }
    }

    public void PararDeAtirar() {
        anima.SetBool("atirar", false);
    }

    public void AtiraGato() {
        GameObject tiroAtuale = QuemPodeIr(tirosGato);
            // The shot is placed at pos and takes the ground collider's rotation so it follows the
            // slope; in the air it flies level.
            tiroAtuale.transform.position = pos.transform.position;
        if (MoveJogador.chaoAgora) {
            tiroAtuale.transform.rotation = MoveJogador.chaoAgora.transform.rotation;
        } else {
            tiroAtuale.transform.rotation = Quaternion.identity;
        }
        tiroAtuale.SetActive(true);
        som.PlayOneShot(somTiroGato);
        som.volume = .8f;
        // Clearing atirar and resetting the animator speed lets the next Atirar with xPoder 2
        // start the animation again.
        anima.SetBool("atirar", false);
        anima.speed = 1f;
    }

    public void Atirar() {
        if (tutorial.tuto == false) {
            // With xPoder 2 nothing is spawned here; the atirar flag is set only if it is not
            // already set. Any xPoder other than 0 or 2 does nothing.
            if (poderes.xPoder == 2 && anima.GetBool("atirar") == false) {
                anima.SetBool("atirar", true);

            } else if (poderes.xPoder == 0 && ninjaColetaveis.kunais > 0) {
                GameObject tiroAtuale = QuemPodeIr(tiros);
                tiroAtuale.transform.position = pos.transform.position;
                if (MoveJogador.chaoAgora) {
                    Quaternion angulo = MoveJogador.chaoAgora.transform.rotation;
                    // Adds 5 degrees about z to the ground's rotation, so ground tilted 10 degrees
                    // gives a 15 degree shot.
                    angulo *= Quaternion.Euler(0, 0, 5f);
                    tiroAtuale.transform.rotation = angulo;
                } else {
                    tiroAtuale.transform.rotation = Quaternion.identity * Quaternion.Euler(0, 0, 5f);
                }

                tiroAtuale.SetActive(true);
                anima.SetBool("atirar", true);
                som.PlayOneShot(somtiro);
                som.volume = .8f;
                ninjaColetaveis.kunais -= 1;
            }
        }
    }

    public void Atirar3x() {
        if (tutorial.tuto == false) {
            if (poderes.xPoder == 2 && anima.GetBool("atirar") == false) {
                anima.SetBool("atirar", true);
            } else if (poderes.xPoder == 0 && ninjaColetaveis.kunais >= 3) {
                GameObject tiroAtuale;
                float offSet = 0f;
                for (int i = 0; i < 3; i++) {
                    offSet += 5f;
                    tiroAtuale = QuemPodeIr(tiros);
                    tiroAtuale.transform.position = pos.transform.position;
                    tiroAtuale.SetActive(true);
                    if (MoveJogador.chaoAgora) {
                        Quaternion angulo = MoveJogador.chaoAgora.transform.rotation;
                        angulo *= Quaternion.Euler(0, 0, offSet);
                        tiroAtuale.transform.rotation = angulo;
                    } else {
                        tiroAtuale.transform.rotation = Quaternion.identity * Quaternion.Euler(0, 0, offSet);
                    }
                }
                anima.SetBool("atirar", true);
                som.PlayOneShot(somtiro);
                som.volume = .8f;
                ninjaColetaveis.kunais -= 3;
            }
        }
    }

    GameObject QuemPodeIr(List<GameObject> lista) {
        GameObject tiroAtuale = null;
        // The first inactive entry is used; setting i to Count ends the loop.
        for (int i = 0; i < lista.Count; i++) {
            if (lista[i].activeInHierarchy == false) {
                tiroAtuale = lista[i];
                i = lista.Count;
            }
        }
        // When every entry is in use, a copy of the first entry is made and added. The copy keeps
        // its source's active state, so it comes out already active.
        if (tiroAtuale == null) {
            tiroAtuale = Instantiate(lista[0]);
            lista.Add(tiroAtuale);
        }

        return tiroAtuale;
    }
}
