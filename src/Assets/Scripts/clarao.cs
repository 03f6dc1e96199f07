/*
 * Offers a rewarded ad once per death and revives the player through tiraLife when Resnascer is
 * called.
 */
using UnityEngine;

public class clarao : MonoBehaviour
{
   tiraLife ninja;
   Animator anima;
   public GameObject imageGameOver;
   bool foiJa;

    void Awake() {
        ninja = FindObjectOfType<tiraLife>();
        anima = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        // AdsMostrar sets speed to 0, so on the next frame this hides the game-over image and
        // resumes the animation.
        if (anima.speed < 1) {
            imageGameOver.SetActive(false);
            anima.speed = 1;
        }
    }

    public void AdsMostrar() {
        if (!foiJa) {
        anima.speed = 0;
        ads.adsX.ShowRewardedAd();
        // Blocks further ads until Resnascer clears the flag.
        foiJa = true;
        }
    }

    public void Resnascer() {
        ninja.ReviveAgora();
        foiJa = false;
        ads.adsX.RetornaEstado();
    }
}
