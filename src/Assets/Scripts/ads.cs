/*
 * Wraps one rewarded-video placement of the ad service. Awake stores the instance in adsX and
 * initializes with gameId, ShowRewardedAd shows the ad, and Resultado records the outcome that
 * RetornaEstado returns.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class ads : MonoBehaviour
{
    public static ads adsX;
    public string gameId;
    public string rewardedVideo = "rewardedVideo";
    ShowResult estado;

    void Awake()
    {
        adsX = this;
        Advertisement.Initialize(gameId);
    }

    public bool PodeAds()
    {
        return Advertisement.IsReady(rewardedVideo);
    }

    public void ShowRewardedAd()
    {
        ShowOptions opcoes = new ShowOptions();
        opcoes.resultCallback = Resultado;
        Advertisement.Show(rewardedVideo, opcoes);
    }

    void Resultado(ShowResult resultado)
    {
        estado = resultado;
    }

    public ShowResult RetornaEstado()
    {
        return estado;
    }
}
