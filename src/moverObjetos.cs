/*
 * Moves a group of kunais children at the platform speed. When every child has been deactivated,
 * it plays the perfect clip once and hides the group after the clip's length; otherwise it hides
 * the group past x -45. AtivarFilhos reactivates and resets the children for reuse.
 */
using UnityEngine;

public class moverObjetos : MonoBehaviour
{
    public Vector3 mover;
    public kunais[] filhos;
    bool tocando;
    AudioSource esteA;
    public AudioClip perfect;
    float tempx;

    void Start()
    {
        esteA = GetComponent<AudioSource>();
        // Replaces the inspector array with the kunais found below this object;
        // GetComponentsInChildren skips inactive children by default.
        filhos = GetComponentsInChildren<kunais>();
    }

    void Update()
    {
        transform.Translate(mover * Time.deltaTime * plataformas.speed);
        if (transform.position.x <= -45 && !tocando)
        {
            gameObject.SetActive(false);
        }
        if (Perfect() && !tocando)
        {
            esteA.PlayOneShot(perfect);
            tocando = true;
        }
        if (tocando)
        {
            if (tempx >= perfect.length)
            {
                tempx = 0;
                tocando = false;
                gameObject.SetActive(false);
            }
            else
            {
                tempx += Time.deltaTime;
            }
        }
    }
    bool Perfect()
    {
        bool certo = true;
        for (int i = 0; i < filhos.Length; i++)
        {
            if (filhos[i].gameObject.activeInHierarchy)
            {
                certo = false;
                i = filhos.Length;
            }
        }
        return certo;
    }
    public void AtivarFilhos()
    {
        tocando = false;
        for (int i = 0; i < filhos.Length; i++)
        {
            filhos[i].gameObject.SetActive(true);
            filhos[i].Respawnado();
        }
    }
}
