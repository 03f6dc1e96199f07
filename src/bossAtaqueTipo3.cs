/*
 * Runs a pooled beam attack. Awake pre-creates five inactive copies of golpe, and Update rolls
 * against chancesAtaque every timeAcoe seconds to set "atirar". Ataque lifts and tilts the boss
 * and fires a free pooled copy from saida, while PararAtaque straightens the boss, hides that copy
 * and clears the flag. PararAtaque relies on Ataque having run first, since ataqueAtivo is only
 * set there.
 */
using UnityEngine;
using System.Collections.Generic;

public class bossAtaqueTipo3 : MonoBehaviour
{
    public float timeAcoe = 3, chancesAtaque = 0.5f;
    float variaAcoe, timeX;
    bool podeAtacar = true;
    public AudioClip somGolpe;
    AudioSource esteAudio;
    public Transform saida;
    Animator anima;
    public GameObject golpe;
    List<GameObject> golpeLista;
    GameObject ataqueAtivo;

    void Awake()
    {
        esteAudio = GetComponent<AudioSource>();
        anima = GetComponent<Animator>();
        golpeLista = new List<GameObject>();
        for (int i = 0; i < 5; i++)
        {
            GameObject objG = Instantiate(golpe);
            objG.SetActive(false);
            golpeLista.Add(objG);
        }
    }

    void Update()
    {
        timeX += Time.deltaTime;
        if (timeX >= timeAcoe)
        {
            variaAcoe = Random.value;

            timeX = 0;

            podeAtacar = true;

            if (chancesAtaque > variaAcoe && podeAtacar)
            {
                anima.SetBool("atirar", true);
                podeAtacar = false;
            }
        }
    }
    public void Ataque()
    {

        transform.Translate(Vector3.up * 1);
        transform.rotation = Quaternion.Euler(0, 0, 10);
        GameObject golpeTmp = ObjDesativoLista(golpeLista);
        golpeTmp.transform.rotation = transform.rotation;

        esteAudio.loop = false;
        esteAudio.PlayOneShot(somGolpe);
        golpeTmp.GetComponent<raiosPoder>().Respaw(saida.position);
        ataqueAtivo = golpeTmp;

    }
    public void PararAtaque()
    {
        transform.rotation = Quaternion.Euler(0, 0, 0);

        ataqueAtivo.SetActive(false);
        podeAtacar = true;
        anima.SetBool("atirar", false);
    }

    /// <summary>
    /// Returns the last inactive object in the list, because later matches overwrite earlier ones.
    /// If none is inactive it clones lista[0] and appends the clone, so the list must not be empty.
    /// </summary>
    public static GameObject ObjDesativoLista(List<GameObject> lista)
    {
        GameObject objRetorno = null;
        for (int i = 0; i < lista.Count; i++)
        {
            if (!lista[i].activeInHierarchy)
            {
                objRetorno = lista[i];
            }
        }

        if (!objRetorno)
        {
            objRetorno = Instantiate(lista[0]);
            lista.Add(objRetorno);
        }

        return objRetorno;
    }
    /// <summary>
    /// Hides every pooled beam that is still active.
    /// </summary>
    public void DesativarRaios()
    {
        for (int i = 0; i < golpeLista.Count; i++)
        {
            if (golpeLista[i].activeInHierarchy)
                golpeLista[i].SetActive(false);
        }
    }
}
