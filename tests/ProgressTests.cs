using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class ProgressTests {

    static void Until(System.Func<bool> done, float seconds = 10) {
        for (float t = 0; t < seconds && !done(); t += Program.Frame) Host.Frame(Program.Frame);
        Assert.True(done());
    }

    // Enemies keep coming while the tests look elsewhere: the ninja outlives them.
    static MoveJogador Tough(MoveJogador ninja) {
        var vida = ninja.GetComponent<tiraLife>();
        // The maximum is raised too, so the current life does not exceed it.
        vida.vidaMax = vida.vidaAtual = 100000;
        return ninja;
    }

    [Fact]
    public void IntroShowsTheLevelsMissionsAndTheirCountersCompleteThem() {
        Tough(Play(1));
        var intro = Find<mostrarMissoes>();
        var seen = new HashSet<Sprite>();
        // Every sprite the intro shows is collected until it ends.
        Until(() => { seen.Add(intro.GetComponent<Image>().sprite); return mostrarMissoes.mostrado; });
        var img = imgMissoes.imgMis;
        // Level 1's missions are 2 and 3, matching idMiss after level 0 is won.
        Assert.Subset(seen, new HashSet<Sprite> { intro.missoesAtuais, img.missIncompletas[2], img.missIncompletas[3], img.missInMatarBoss, intro.nvMissoes[1] });
        var f = fase1.fs1;
        float speed = MoveJogador.velocidadeOriginal;
        // One short of the 300 goal, so neither mission is complete before CompleteMissions.
        contarMortos.kunaisPegas = 299;
        Run(0.1f);
        Press("Jump");
        Assert.False(f.miss1C || f.miss2C);
        CompleteMissions();
        Assert.True(f.miss1C && f.miss2C);
        // Completing both missions raises the base speed by 4.
        Assert.Equal(speed + 4, MoveJogador.velocidadeOriginal);
        Assert.Equal(img.missCompletas[2], f.concluidas.sprite);
        Assert.Equal(255, f.miss1.color.r);
        Assert.Equal(255, f.miss2.color.r);
        Assert.True(Find<missoesCompletas>().mostrar);
        Assert.True(RespawInimigos.chamarBoss);
        Run(1.5f);
        // The completion sound plays once, not every frame.
        Assert.Single(f.concluidas.GetComponent<AudioSource>().played);
    }

    // The counters of every level's missions at their goals.
    static void CompleteMissions() {
        contarMortos.cactosMortos = contarMortos.inimigosMortos = contarMortos.pularCactos = 30;
        contarMortos.kunaisPegas = 300;
        contarMortos.pulaBolas = contarMortos.pedrasMortas = 40;
        // Two frames for the new counter values to take effect.
        Run(2 * Program.Frame);
    }

    [Fact]
    public void AdsCompleteAMissionAndGiveKunaisThatComeBackAfterThirtySeconds() {
        Tough(Running());
        var f = fase1.fs1;
        // true completes only the second mission.
        f.PularMissao(true);
        Assert.True(f.miss2C);
        Assert.False(f.miss1C);
        Assert.False(f.pular1.activeSelf);
        var coleta = Find<ninjaColetaveis>();
        int kunais = coleta.kunais;
        f.BonusKunais(20);
        Assert.Equal(kunais + 20, coleta.kunais);
        Assert.False(f.kunaisBonus.activeSelf);
        // The bonus comes back after 30 s: still hidden at 29, shown at 30.1.
        Run(29);
        Assert.False(f.kunaisBonus.activeSelf);
        Run(1.1f);
        Assert.True(f.kunaisBonus.activeSelf);
    }

    [Fact]
    public void BothMissionsCallTheBossWhoAttacksAndDiesByKunaisAndTheLevelIsWon() {
        var ninja = Tough(Running(1));
        var respaw = RespawInimigos.respIn;
        var musica = Find<Camera>().GetComponent<AudioSource>();
        CompleteMissions();
        Run(1);
        // The boss warning: music lowered with preparece at 1 s, chefaoChegando at 2 s, the first
        // count at 3.3 s.
        Assert.True(musica.volume < 1);
        Assert.Equal(respaw.preparece, respaw.chegandoBoss.sprite);
        Run(1);
        Assert.Equal(respaw.chefaoChegando, respaw.chegandoBoss.sprite);
        Run(1.3f);
        Assert.Equal(respaw.contagem[0], respaw.chegandoBoss.sprite);
        Until(() => respaw.telaBoss.activeSelf);
        Assert.Equal(respaw.somBoss, musica.clip);
        Run(0.1f);
        // The ninja is hidden during the boss screen and back within 2 s.
        Assert.False(ninja.gameObject.activeSelf);
        Run(2);
        Assert.True(ninja.gameObject.activeSelf);
        var boss = GameObject.FindGameObjectWithTag("Boss");
        // Level index 1 calls bosses[1].
        Assert.Same(respaw.bosses[1], boss);
        var vidaBoss = GameObject.FindGameObjectWithTag("VidaBoss").GetComponent<Slider>();
        Assert.Equal(vidaBoss.maxValue, vidaBoss.value);

        boss.transform.position = ninja.transform.position + new Vector3(6, 0);
        boss.GetComponent<boss2Ataque>().Ataque();
        // Boss 2's attack uses the pool row after the regular enemies, index inimigos.Length,
        // placing one at the boss's x.
        Assert.Contains(Enumerable.Range(0, 10).Select(i => respaw.inimigosX[respaw.inimigos.Length, i]), p => p.activeSelf && p.transform.position.x == boss.transform.position.x);
        var coleta = Find<ninjaColetaveis>();
        coleta.kunais = 30;
        // Up to 30 shots, with the boss put back in range before each.
        for (int i = 0; i < 30 && vidaBoss.value > 0; i++) {
            boss.transform.position = ninja.transform.position + new Vector3(4, 0);
            Press("Ataque");
            Run(0.3f);
        }
        Assert.Equal(0, vidaBoss.value);
        // 3.1 s after its death the boss and its bar are gone and the level goes from 1 to 2.
        Run(3.1f);
        Assert.False(boss.activeSelf);
        Assert.False(vidaBoss.gameObject.activeSelf);
        Assert.Equal(2, fase1.nivelAtual);
        Assert.True(fase1.fs1.miss3C);
    }

    [Fact]
    public void BossOneSendsABolaAndBossThreeARayThatHurts() {
        var ninja = Play();
        var respaw = RespawInimigos.respIn;
        respaw.RespawBoss(0);
        Host.Frame(Program.Frame);
        respaw.bosses[0].GetComponent<Boss1Ataque>().Ataque();
        // Boss 1's attack brings out a bola from pool row 0.
        Assert.Contains(Enumerable.Range(0, 10).Select(i => respaw.inimigosX[0, i]), b => b.activeSelf);

        respaw.RespawBoss(2);
        var boss = respaw.bosses[2].GetComponent<bossAtaqueTipo3>();
        boss.transform.position = ninja.transform.position + new Vector3(10, 0);
        boss.Ataque();
        var raio = Object.FindObjectOfType<raiosPoder>();
        Run(0.1f);
        // Life starts at 100, so one ray takes exactly its dano.
        Assert.Equal(100 - raio.dano, ninja.GetComponent<tiraLife>().vidaAtual);
        boss.PararAtaque();
        Assert.False(raio.gameObject.activeSelf);
    }

    // Both missions and the boss done, as the counters and hpBoss leave them.
    static void WinLevel() {
        CompleteMissions();
        contarMortos.BossMorto = true;
        Host.Frame(Program.Frame);
    }

    [Fact]
    public void LevelScreenGivesThePrizeAndContinueStartsTheNextLevel() {
        Tough(Running());
        WinLevel();
        // Winning level 0 makes nivelAtual 1.
        Assert.Equal(1, fase1.nivelAtual);
        var tela = faseCompleta.faseC;
        Until(() => tela.gameObject.activeSelf);
        Assert.True(tela.nextFase.activeSelf);
        Assert.False(RespawInimigos.respIn.enabled);
        tela.MissoeCompletas();
        Assert.False(tela.mis1I.gameObject.activeSelf);
        tela.Premio();
        Assert.Equal(1, tela.animaPremios.GetFloat("premio"));
        Assert.Contains(tela.premiacao, tela.GetComponent<AudioSource>().played);

        tela.Continuar();
        Assert.False(tela.gameObject.activeSelf);
        Assert.True(RespawInimigos.respIn.enabled);
        Assert.Equal(1, PlayerPrefs.GetInt("nvAtual"));
        Assert.Equal(14, MoveJogador.velocidadeOriginal);
        Assert.Equal(new[] { 2, 3 }, fase1.idMiss);
        Assert.Equal(fase1.fs1.fasesMusicas[1], Find<Camera>().GetComponent<AudioSource>().clip);
        Assert.True(fase1.fs1.poderCristal.activeSelf);
        Assert.True(fase1.fs1.pedraPassa.activeSelf);
        Assert.False(mostrarMissoes.mostrado);

        // The level survives a plain reload of NewFase.
        UnityEngine.SceneManagement.SceneManager.LoadScene("NewFase");
        Run(0.1f);
        Assert.Equal(1, fase1.nivelAtual);
        Assert.True(fase1.fs1.poderCristal.activeSelf);
    }

    static void RunCoarse(float seconds) {
        // Half-second frames cover minutes quickly. 0.5 adds exactly in float, so 119 s is 238
        // frames.
        for (float t = 0; t < seconds; t += 0.5f) Host.Frame(0.5f);
    }

    // The challenges screen, its button, then the end of its animation.
    static desafios StartChallenge() {
        Run(0.1f);
        var desafio = Find<desafios>();
        desafio.Click();
        Assert.Equal(fase1.fs1.fasesMusicas[fase1.nivelAtual], Find<Camera>().GetComponent<AudioSource>().clip);
        desafio.Sumir();
        Assert.False(desafio.gameObject.activeSelf);
        Host.Frame(Program.Frame);
        return desafio;
    }

    [Fact]
    public void SurviveChallengeCountsDownCallsTheBossAtOneMinuteAndEnds() {
        Tough(Play(3));
        var f = fase1.fs1;
        Assert.False(f.pauseMissoes.activeSelf);
        Assert.True(f.dsf1.gameObject.activeSelf);
        Assert.False(f.dsf2.gameObject.activeSelf);
        StartChallenge();
        // The survive challenge lasts 3 minutes, shown as ": m:ss".
        Assert.Equal(": 2:59", f.tempoText.text);
        Assert.True(f.tempoText.gameObject.activeInHierarchy);
        // The boss must not come before 2 minutes have passed, with 1 left, and must be there by
        // 120.5 s.
        RunCoarse(119);
        Assert.False(RespawInimigos.respIn.bosses[0].activeSelf);
        RunCoarse(1.5f);
        Assert.True(RespawInimigos.respIn.bosses[0].activeSelf);
        // Past the 3 minutes both missions are done and the timer is hidden.
        RunCoarse(60);
        Assert.True(f.miss1C && f.miss2C);
        Assert.False(f.tempoText.gameObject.activeInHierarchy);
    }

    [Fact]
    public void KillChallengeStartsWithFiftyKunaisAndCountsTheKills() {
        Tough(Play(4));
        Assert.Equal(50, Find<ninjaColetaveis>().kunais);
        Assert.True(fase1.fs1.dsf2.gameObject.activeSelf);
        StartChallenge();
        CompleteMissions();
        Assert.Equal(": " + contarMortos.TodosOsMortos(), fase1.fs1.mortosText.text);
        // Past 300 kills, bosses[1] comes.
        contarMortos.inimigosMortos = 301;
        Run(0.1f);
        Assert.True(RespawInimigos.respIn.bosses[1].activeSelf);
    }

    [Fact]
    public void AfterTheLastChallengeComeTheCreditsAndAKeyStartsAllOver() {
        Tough(Play(5));
        var f = fase1.fs1;
        Assert.True(f.dsf3.gameObject.activeSelf);
        StartChallenge();
        // The last challenge lasts 8 minutes, and 481 s runs past it.
        Assert.Equal(": 7:59", f.tempoText.text);
        RunCoarse(481);
        var boss = RespawInimigos.respIn.bosses[2].GetComponent<hpBoss>();
        boss.TakeDamage(boss.vidaMax);
        Run(3.5f);
        Assert.Equal(6, fase1.nivelAtual);
        var tela = faseCompleta.faseC;
        Until(() => tela.gameObject.activeSelf);
        Assert.True(tela.desafios.activeSelf);
        tela.JaPassou(tela.desafios);
        Assert.True(tela.creditos.activeSelf);
        Assert.False(f.Canvas1.activeSelf);
        tela.creditos.GetComponent<finalJogo>().Parabens();
        var ninja = Find<MoveJogador>();
        // Submit is ignored 5 s into the credits but restarts at level 0 after 11.
        Run(5);
        Press("Submit");
        Run(0.1f);
        Assert.Same(ninja, Find<MoveJogador>());
        Run(6);
        Press("Submit");
        Run(0.1f);
        Assert.Equal(0, PlayerPrefs.GetInt("nvAtual"));
        Assert.NotSame(ninja, Find<MoveJogador>());
        Assert.Equal(0, fase1.nivelAtual);
    }

    [Fact]
    public void PauseStopsTimeAndLowersTheMusicAndItsButtonsRestart() {
        var ninja = Play(1);
        Run(0.5f);
        var menu = ninja.GetComponent<pause>();
        var musica = Find<Camera>().GetComponent<AudioSource>();
        var ground = Find<plataformas>().transform;
        menu.Pause();
        float x = ground.position.x;
        // Frames still run, but the paused ground stays still.
        Run(1);
        Assert.Equal(x, ground.position.x);
        Assert.True(menu.pauseUI.activeSelf);
        Assert.False(menu.menuUI.activeSelf);
        Assert.False(menu.somPlayer.isPlaying);
        Assert.Equal(0.25f, musica.volume);

        menu.Despause();
        Run(0.5f);
        Assert.True(ground.position.x < x - 5);
        Assert.False(menu.pauseUI.activeSelf);
        Assert.True(menu.menuUI.activeSelf);
        Assert.True(menu.somPlayer.isPlaying);
        Assert.Equal(1, musica.volume);

        // Menu reloads the scene with the game canvas hidden and the level kept.
        menu.Menu();
        Run(0.1f);
        Assert.NotSame(ninja, Find<MoveJogador>());
        Assert.False(Find<MoveJogador>().canvas1.activeSelf);
        Assert.Equal(1, fase1.nivelAtual);

        // ZerarHistorico takes progress back to level 0.
        Find<pause>().ZerarHistorico();
        Run(0.1f);
        Assert.Equal(0, PlayerPrefs.GetInt("nvAtual"));
        Assert.Equal(0, fase1.nivelAtual);
    }
}
