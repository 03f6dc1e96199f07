/*
 * Holds the mission sprite tables and copies the current level's sprites onto the HUD, the
 * game-over panel and the level-complete panel. Entries are indexed by fase1.nivelAtual*2 and
 * *2+1, matching the ids in fase1.idMiss. Level 1, for example, uses entries 2 and 3. Start
 * registers the static imgMis instance and sets the boss-mission sprites once.
 */
using UnityEngine;
using UnityEngine.UI;

public class imgMissoes : MonoBehaviour
{
    public Sprite[] missIncompletas;
    public Sprite[] missCompletas;
    public Sprite missCMatarBoss, missInMatarBoss;
    public static imgMissoes imgMis;

    public Image miss1, miss2;
    // Start is called before the first frame update
    void Start()
    {
        imgMis = this;


        gameover.fimDeJogo.missoesCompletas[2].sprite = missCMatarBoss;
        gameover.fimDeJogo.missoesEstados[2].sprite = missInMatarBoss;

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// After copying the sprites, it clears the shared completion flags through
    /// gameover.TudoDoZero. This means the new level's game-over panel starts with no missions
    /// marked done.
    /// </summary>
    public void AtualizarImgGameOver() {
        gameover.fimDeJogo.missoesEstados[0].sprite = missIncompletas[fase1.nivelAtual*2];
        gameover.fimDeJogo.missoesEstados[1].sprite = missIncompletas[fase1.nivelAtual * 2+1];
        faseCompleta.faseC.mis1I.sprite = missIncompletas[fase1.nivelAtual * 2];
        faseCompleta.faseC.mis2I.sprite = missIncompletas[fase1.nivelAtual * 2+1];
        gameover.fimDeJogo.missoesCompletas[0].sprite = missCompletas[fase1.nivelAtual * 2];
        gameover.fimDeJogo.missoesCompletas[1].sprite = missCompletas[fase1.nivelAtual * 2+1];
        faseCompleta.faseC.mis1C.sprite = missCompletas[fase1.nivelAtual * 2];
        faseCompleta.faseC.mis2C.sprite = missCompletas[fase1.nivelAtual * 2+1];

        gameover.fimDeJogo.TudoDoZero();
    }
    /// <summary>
    /// Updates the HUD icons and the mostrarMissoes sprite list. The third entry is always the boss
    /// mission.
    /// </summary>
    public void MostraImagensAtualizar() {

        miss1.sprite = missIncompletas[fase1.nivelAtual * 2];
        miss2.sprite = missIncompletas[fase1.nivelAtual * 2 + 1];
        mostrarMissoes.missImagens[0] = missIncompletas[fase1.nivelAtual*2];
        mostrarMissoes.missImagens[1] =missIncompletas[fase1.nivelAtual * 2 + 1];
        mostrarMissoes.missImagens[2] = missInMatarBoss;
    }
}
