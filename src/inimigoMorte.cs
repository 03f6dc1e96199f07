/*
 * Once isDie is set elsewhere, each frame sets the "morte" animator flag and makes the collider a
 * trigger. The camera shake and death sound happen only on the first such frame. Reviver reverses
 * these so the enemy can be reused.
 */
using UnityEngine;

public class inimigoMorte : MonoBehaviour
{
    public int scores = 60;
    public bool isDie;
    AudioSource som;
    public AudioClip somMorre;
    public Animator animator;
    public Collider2D coll;


    bool tocou;

    float tempo;

    void Awake()
    {
        som = GetComponent<AudioSource>();
        animator = GetComponent<Animator>();
        coll = GetComponent<Collider2D>();
    }

    void Update()
    {
        if (isDie)
        {
            if (animator)
            {
                animator.SetBool("morte", true);
            }
            coll.isTrigger = true;
            if (!tocou)
            {
                cameraSeguir.Tremida(0.25f);
                som.PlayOneShot(somMorre);
                tocou = true;
            }
        }
    }
    public void Reviver()
    {
        coll.isTrigger = false;
        isDie = false;
        tocou = false;
        tempo = 0;
        animator.SetBool("morte", false);
        animator.SetBool("drop", false);
    }
}
