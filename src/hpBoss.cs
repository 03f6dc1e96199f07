/*
 * Tracks boss health on a Slider handed in by Respaw, which must run before TakeDamage. A hit
 * lowers health, flashes the DamageBoss image, holds the "dano" animation for 0.3 seconds and
 * shakes the camera. At zero, Death plays once, and three seconds later the boss and slider are
 * hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class hpBoss : MonoBehaviour
{
    public int vidaMax = 100;
    public int vidaAtual;
    public float flashSpeed = 1f;
    public Color flashColor = new Color(0.5f, 0f, 0f, 0.1f);

    Slider vidaSlider;
    Image damageImage;

    AudioSource som;
    public AudioClip morteSom, dano;


    Animator anim;


    float tempoDano;

    bool isDead, damaged;

    float timeMorte;

    int acertado = 2;

    void Awake()
    {
        damageImage = GameObject.FindGameObjectWithTag("DamageBoss").GetComponent<Image>();
        anim = GetComponent<Animator>();
        som = GetComponent<AudioSource>();
    }


    void Update()
    {
        if (damaged)
        {
            damageImage.color = flashColor;
            // acertado starts at 2, so the first damaged frame plays the hurt sound and resets it
            // to 0; after that the sound plays on every second damaged frame.
            acertado++;
            if (acertado >= 2)
            {
                acertado = 0;
                som.PlayOneShot(dano);
            }
        }
        else
        {
            damageImage.color = Color.Lerp(damageImage.color, Color.clear, flashSpeed * Time.deltaTime);
        }
        // Cleared each frame, so several hits in one frame give one flash and one count.
        damaged = false;
        if (anim.GetBool("dano"))

            if (tempoDano < 0.3f)
            {
                tempoDano += Time.deltaTime;
            }
            else
            {
                anim.SetBool("dano", false);
            }

        if (isDead)
        {
            contarMortos.BossMorto = true;
            timeMorte += Time.deltaTime;
            if (timeMorte >= 3)
            {
                gameObject.SetActive(false);
                vidaSlider.gameObject.SetActive(false);

                timeMorte = 0;

            }
        }

    }
    public void TakeDamage(int amount)
    {
        damaged = true;

        vidaAtual -= amount;

        vidaSlider.value = vidaAtual;

        anim.SetBool("dano", true);
        tempoDano = 0;

        cameraSeguir.Tremida(0.5f);

        // !isDead keeps Death to a single call even if hits keep pushing health below zero.
        if (vidaAtual <= 0 && !isDead)
        {
            Death();
        }
    }

    public void Respaw(Slider sld)
    {
        gameObject.SetActive(true);
        vidaSlider = sld;
        sld.maxValue = vidaMax;
        sld.value = vidaMax;
        vidaAtual = vidaMax;
        isDead = false;
        anim.SetBool("dano", false);
        anim.SetBool("morte", false);
        vidaSlider.gameObject.SetActive(true);
    }
    void Death()
    {
        isDead = true;
        anim.SetBool("morte", true);
        som.PlayOneShot(morteSom);
    }




}
