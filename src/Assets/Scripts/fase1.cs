/*
 * Runs the level's mission flow and keeps the shared progress state in statics that other scripts
 * read. Awake loads the saved level from PlayerPrefs and registers fase1.fs1 and
 * gameover.fimDeJogo. Start resets everything through Reiniciar. Each frame, Update checks the
 * contarMortos counters against the two missions of the current level, which are idMiss[0] and
 * idMiss[1]. When both are done, it calls the boss. Killing the boss raises nivelAtual. Reiniciar
 * maps the level to its missions, music, sprites and player speed, and treats levels at or beyond
 * nvMax as challenge mode. Ads can skip a mission or grant kunais.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class fase1 : MonoBehaviour {
    public Image miss1, miss2, miss3;
    AudioSource somfase;
    public static int nivelAtual = 0;
    public bool miss1C, miss2C, miss3C;
    public bool respawnoBoss; 
    public Image concluidas;
    Sprite missImgC1, missImgC2, missImgC3;
    missoesCompletas mostragem;
    /// <summary>
    /// idMiss holds the ids of the current missions. Index 0 is always even (nivelAtual*2) and
    /// index 1 is odd (nivelAtual*2+1).
    /// </summary>
    public static int[] idMiss = new int[2];
    mostrarMissoes mostMissoes;
    RespawInimigos respaw;

    public AudioClip[] fasesMusicas;
    public Color chekDesativado;

    public GameObject finalCanvas, pedraPassa;
    public int[] quandoAparece;
    public static fase1 fs1;
    public gameover gOver;
    public GameObject Canvas1, poderCristal, tresKunais,pular1,pular2, naoDeu;
    public GameObject kunaisBonus;
    /// <summary>
    /// Number of regular levels, equal to the boss count. Levels at or past this value run in
    /// challenge mode.
    /// </summary>
    public static int nvMax;
    
    //tempo que sobrevive
    float tempoSobre = 60 * 3;
    public Text tempoText;
    public Text mortosText;
    float tempoKunaisVoltar;
    public GameObject botaoContinuar;
    public GameObject pauseMissoes,desafiosMoldura;
    public Image dsf1,dsf2,dsf3;

    private void Awake() {
        gameover.fimDeJogo = gOver;
        // The object starts inactive, so its Start and Update only run once something enables it.
        gameObject.SetActive(false);
        nivelAtual = PlayerPrefs.GetInt("nvAtual");
        // Briefly enabling pedraPassa makes Unity run its Awake before the object is hidden again.
        pedraPassa.SetActive(true);
        pedraPassa.SetActive(false);
        fs1 = this;

        nvMax = RespawInimigos.respIn.bosses.Length;

        // Extras unlock by saved level: the crystal power from level 1 and three kunais from level
        // 2.
        if (nivelAtual >= 1) {
            poderCristal.SetActive(true);
        }
        if (nivelAtual >= 2) {
            tresKunais.SetActive(true);
        }
    }
    // Start is called before the first frame update
    void Start() {
        mostragem = FindObjectOfType<missoesCompletas>();
        respaw = FindObjectOfType<RespawInimigos>();
       

        mostMissoes = FindObjectOfType<mostrarMissoes>();

        somfase = FindObjectOfType<Camera>().gameObject.GetComponent<AudioSource>();
        idMiss[0] = 0;
        idMiss[1] = 1;
        missImgC1 = imgMissoes.imgMis.missCompletas[0];
        missImgC2 = imgMissoes.imgMis.missCompletas[1];
        missImgC3 = imgMissoes.imgMis.missCMatarBoss;

        somfase.Play();
        plataformas.speed = MoveJogador.velocidadeOriginal;
        Reiniciar();
    }

    public void SetMusic() {
        somfase.Stop();
        somfase.clip = fasesMusicas[nivelAtual];
        somfase.Play();
    }
    public void DiminuirSomFase() {
        somfase.volume = .1f;
    }
    public void NormalizarSomDaFase() {
        somfase.volume = 1f;
    }
    // Update is called once per frame
    void Update() {
        // Every mission branch follows the same pattern. It shows the completed sprite, flags the
        // mission for the game-over panel and adds 2 to the player's base speed. The miss1C or
        // miss2C flag makes it fire only once. Mission 3 needs 30 cacti killed, mission 1 needs 30
        // enemies killed, mission 2 needs 300 kunais and mission 0 needs 30 cactus jumps.
        if (contarMortos.cactosMortos >= 30 && idMiss[1] == 3 && !miss2C) {
            concluidas.sprite = missImgC2;
            miss1.color = new Color(255, 255, 255);
            mostragem.mostrar = true;

            gameover.missCompletas[1] = true;
            MoveJogador.velocidadeOriginal += 2;
            miss2C = true;
        }
        if (contarMortos.inimigosMortos >= 30 && idMiss[1] == 1 && !miss2C) {
            concluidas.sprite = missImgC2;
            miss1.color = new Color(255, 255, 255);
            mostragem.mostrar = true;

            gameover.missCompletas[1] = true;
            MoveJogador.velocidadeOriginal += 2;
            miss2C = true;
        }
        if (idMiss[0] == 2 && contarMortos.kunaisPegas >= 300 && !miss1C) {
            concluidas.sprite = missImgC1;
            miss2.color = new Color(255, 255, 255);
            mostragem.mostrar = true;

            gameover.missCompletas[0] = true;
            MoveJogador.velocidadeOriginal += 2;
            miss1C = true;
        }
        if (idMiss[0] == 0 && contarMortos.pularCactos >= 30 && !miss1C) {
            concluidas.sprite = missImgC1;
            miss2.color = new Color(255, 255, 255);
            mostragem.mostrar = true;

            gameover.missCompletas[0] = true;
            MoveJogador.velocidadeOriginal += 2;
            miss1C = true;
        }
        //Desafios
        //Cactos altos
        if (idMiss[0] == 4 && contarMortos.pulaBolas >= 40 && !miss1C) {
            concluidas.sprite = missImgC1;
            miss2.color = new Color(255, 255, 255);
            mostragem.mostrar = true;

            gameover.missCompletas[0] = true;
            MoveJogador.velocidadeOriginal += 2;
            miss1C = true;
        }
        //Pedra Gigante
        if (idMiss[1] == 5 && contarMortos.pedrasMortas >= 40 && !miss2C) {
            concluidas.sprite = missImgC2;
            miss1.color = new Color(255, 255, 255);
            mostragem.mostrar = true;

            gameover.missCompletas[1] = true;
            MoveJogador.velocidadeOriginal += 2;
            miss2C = true;
        }
        //sobreviva
        if (idMiss[0] == 6 && mostrarMissoes.mostrado) {
            if (tempoSobre > 0) {
                if (!tempoText.gameObject.activeInHierarchy) {
                    tempoText.transform.parent.gameObject.SetActive(true);
                }
                tempoSobre -= Time.deltaTime;
                AtualizarTempo();
                if (tempoSobre <= 60 && !respawnoBoss) {
                    RespawInimigos.chamarBoss = true;
                    respawnoBoss = true;
                }
            }
            else {
                miss1C = true;
                miss2C =true;
                tempoText.transform.parent.gameObject.SetActive(false);
            }
        }

        //mortes rapidas
        if (idMiss[0] == 8 && mostrarMissoes.mostrado) {
            if (contarMortos.TodosOsMortos() < 500) {
                if (!mortosText.gameObject.activeInHierarchy) {
                    mortosText.transform.parent.gameObject.SetActive(true);
                }
                AtualizarMortos();
                if (contarMortos.TodosOsMortos() > 300 && !respawnoBoss) {
                    RespawInimigos.chamarBoss = true;
                    respawnoBoss = true;
                }
            }
            else {
                miss1C = true;
                miss2C = true;
                mortosText.transform.parent.gameObject.SetActive(false);
            }
        }
        //myojin
        if (idMiss[0] == 10 && mostrarMissoes.mostrado) {
            if (tempoSobre > 0) {
                if (!tempoText.gameObject.activeInHierarchy) {
                    tempoText.transform.parent.gameObject.SetActive(true);
                }
                tempoSobre -= Time.deltaTime;
                AtualizarTempo();
                if (tempoSobre <= 60 && !respawnoBoss) {
                    RespawInimigos.chamarBoss = true;
                    respawnoBoss = true;
                }
            }
            else {
                miss1C = true;
                miss2C = true;
                tempoText.transform.parent.gameObject.SetActive(false);
            }
        }
        // With both missions done, the boss is called once. respawnoBoss guards against calling it
        // again.
        if (miss1C && miss2C && !respawnoBoss && idMiss[0] != 6) {
            //trazer o boss
            RespawInimigos.chamarBoss = true;
            respawnoBoss = true;
        }

        // A boss kill counts only after both missions. It raises nivelAtual, which Reiniciar turns
        // into the next level's missions.
        if (contarMortos.BossMorto && !miss3C && miss1C && miss2C) {
            concluidas.sprite = missImgC3;
            miss3.color = new Color(255, 255, 255);
            nivelAtual++;
            MoveJogador.telaEspecial = true;
            mostragem.mostrar = true;

            gameover.missCompletas[2] = true;
            miss3C = true;
        }
        // Counts down the cooldown set by BonusKunais and shows the bonus button again when the
        // cooldown hits 0.
        if (tempoKunaisVoltar > 0) {
            tempoKunaisVoltar -= Time.deltaTime;
        }
        else {
            if (!kunaisBonus.activeSelf) {
                kunaisBonus.SetActive(true);
            }
        }
    }

    void AtualizarTempo() {
        // Example: 125.7 s gives min 2 and seg 5, shown as ": 2:05". Seconds below 10 get a
        // leading zero.
        int min = (int)(tempoSobre/60);
        int seg = (int)(tempoSobre % 60);

         tempoText.text = ": " +  min + ":";
         if (seg < 10) {
             tempoText.text += "0" + seg;
         } else {
             tempoText.text += seg;
         }
    }
    public void AtualizarMortos() {
        mortosText.text = ": " + contarMortos.TodosOsMortos();
    }

    /// <summary>
    /// Called from Start and on restart. Level-based setup runs only from level 1 up. Level 0 keeps
    /// the defaults set in Start.
    /// </summary>
    public void Reiniciar() {
        if (nivelAtual > 0) {
            botaoContinuar.SetActive(true);
            // Music changes only when the level's track differs from the current one. From nvMax
            // on, the music stops instead.
            if (somfase.clip != fasesMusicas[nivelAtual]) {
                if (nivelAtual < nvMax) {
                    //troca de fase
                    somfase.clip = fasesMusicas[nivelAtual];
                    somfase.Play();
                }
                else {
                    somfase.Stop();
                }
            }
            
            contarMortos.Reiniciar();
            
            miss1C = false;
            miss2C = false;
            miss3C = false;

            
            // Example: level 2 gives missions 4 and 5, and level 3 gives 6 and 7. These ids select
            // both the Update checks and the sprite indices.
            idMiss[0] = nivelAtual *2;
            idMiss[1] = nivelAtual * 2 + 1;
            if (nivelAtual < nvMax) {
                missImgC1 = imgMissoes.imgMis.missCompletas[idMiss[0]];
                missImgC2 = imgMissoes.imgMis.missCompletas[idMiss[1]];

                miss1.color = chekDesativado;
                miss2.color = chekDesativado;
                miss3.color = chekDesativado;
            }
            respawnoBoss = false;

            
            // Saves the level so that Awake restores it on the next run.
            PlayerPrefs.SetInt("nvAtual", nivelAtual);
            if (!kunaisBonus.activeInHierarchy) {
                kunaisBonus.SetActive(true);
            }
        }
        if (nivelAtual < nvMax) {
            imgMissoes.imgMis.MostraImagensAtualizar();

        } else {
            //inimigos mais fortes
            RespawInimigos.respIn.MaisInimigos(3);
            //completar a parte de baixo
            pauseMissoes.SetActive(false);
            desafiosMoldura.SetActive(true);
            // In challenge mode each level past nvMax reveals one more challenge marker. Two or
            // more levels past also extend the survival timer to 8 minutes.
            int desafiosParaMostrar = nivelAtual - nvMax;
            dsf1.gameObject.SetActive(true);
            
            if (desafiosParaMostrar > 0) {
                if (desafiosParaMostrar >0) {
                    dsf1.color = Color.white;
                    dsf2.gameObject.SetActive(true);
                    
                }
                if(desafiosParaMostrar >1) {
                    dsf2.color = Color.white;
                    dsf3.gameObject.SetActive(true);
                    tempoSobre = 60 * 8;
                }
            }
        }
        // Base speed is 10 plus 4 per level, capped at 20. Levels 0, 1 and 2 give 10, 14 and 18,
        // and level 3 would give 22 but is capped at 20. The passing stone appears only from level
        // 1 on, where speed is above 10.
        float calcVelocidadeOriginal = 10+(4.0f*nivelAtual);
        if (calcVelocidadeOriginal > 20) {
            calcVelocidadeOriginal = 20;
        }
        MoveJogador.velocidadeOriginal = calcVelocidadeOriginal;
        mostrarMissoes.mostrado = false;
        
        if (nivelAtual < nvMax) {
            imgMissoes.imgMis.AtualizarImgGameOver();

        }

        pular1.SetActive(true);
        pular2.SetActive(true);

        if (calcVelocidadeOriginal > 10) {
            pedraPassa.GetComponent<pedraPassando>().Aparicao(
            calcVelocidadeOriginal);
        }
      
    }
    /// <summary>
    /// When an ad is available, a rewarded ad is shown and a mission is completed right away.
    /// primeira true completes the second mission and false completes the first. Both skip buttons
    /// are then hidden, so only one skip is allowed per restart.
    /// </summary>
    public void PularMissao(bool primeira) {
        if (ads.adsX.PodeAds()) {
            ads.adsX.ShowRewardedAd();
            if (primeira) {
                //ir a segunda missao
                Missao2Completa();
            }
            else {
                Missao1Completa();
            }
            pular1.SetActive(false);
            pular2.SetActive(false);
        } else {
            NaoDeu();
        }

    }

    public void NaoDeu() {
        naoDeu.SetActive(false);
    }

    void Missao1Completa() {
        concluidas.sprite = missImgC1;
        miss2.color = new Color(255, 255, 255);
        mostragem.mostrar = true;

        gameover.missCompletas[0] = true;
        MoveJogador.velocidadeOriginal += 2;
        miss1C = true;
    }
    void Missao2Completa() {
        concluidas.sprite = missImgC2;
        miss1.color = new Color(255, 255, 255);
        mostragem.mostrar = true;

        gameover.missCompletas[1] = true;
        MoveJogador.velocidadeOriginal += 2;
        miss2C = true;
    }

    /// <summary>
    /// Adds quantia kunais to the collected count and hides the button for 30 s. Update shows it
    /// again when that time runs out.
    /// </summary>
    public void BonusKunais(int quantia) {
        if (ads.adsX.PodeAds()) {
            ads.adsX.ShowRewardedAd();
            ninjaColetaveis.coleta.kunais += quantia;
            kunaisBonus.SetActive(false);
            tempoKunaisVoltar = 30;
        } else {
            NaoDeu();
        }
    }

}
