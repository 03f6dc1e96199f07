using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;
using static Game;

public class GameOverTests {
    static tiraLife Vida => Find<tiraLife>();

    // A cactus runs into the ninja.
    static void Hit() {
        Spawn(1, Find<MoveJogador>().transform.position + new Vector3(1.2f, 0));
        // Waits at most 60 frames for the hit to show on the dano flag.
        for (int i = 0; i < 60 && !Vida.GetComponent<Animator>().GetBool("dano"); i++) Host.Frame(Program.Frame);
    }

    static void Die() {
        // One hit takes 20 (100 to 80 in the first test), so 20 left makes the next hit fatal.
        Vida.vidaAtual = 20;
        Hit();
        Host.Frame(Program.Frame);
    }

    [Fact]
    public void DamageFlashesAndShakesAndAtZeroTheGameIsOver() {
        Play();
        Run(0.5f);
        var camera = Find<Camera>();
        Vector3 rest = camera.transform.position;
        Hit();
        Host.Frame(Program.Frame);
        Assert.Equal(80, Vida.vidaSlider.value);
        Assert.Equal(Vida.flashColor, Vida.damageImage.color);
        Run(0.3f);
        Assert.NotEqual(rest, camera.transform.position);

        // Completes one mission first, so the game-over list shows the first as done and the
        // second not.
        fase1.fs1.PularMissao(false);
        Die();
        var ground = Object.FindObjectOfType<plataformas>().transform;
        float x = ground.position.x;
        Run(0.5f);
        Assert.Equal(0, Vida.vidaSlider.value);
        Assert.False(Vida.canvas.activeSelf);
        // The ground stops moving once the ninja is dead.
        Assert.Equal(x, ground.position.x);
        Assert.Contains(Vida.morteSom, camera.GetComponent<AudioSource>().played);
        Assert.True(Vida.gameOverCanvas.activeSelf);
        Assert.Equal(((int)MoveJogador.metragem).ToString(), Find<gameover>().metragem.text);
        Assert.True(Vida.continueObjeto.activeSelf);
        var fim = Find<gameover>();
        fim.Missoes();
        Assert.True(fim.missoesCompletas[0].gameObject.activeSelf);
        Assert.False(fim.missoesCompletas[1].gameObject.activeSelf);
    }

    [Fact]
    public void ContinueShowsAnAdThenTheNinjaRevivesOnlyOnEveryOtherDeath() {
        Play();
        var musica = Find<Camera>().GetComponent<AudioSource>().clip;
        Die();
        // Brought out before the revive, which must clear it, as checked below.
        var inimigo = Spawn(0, new Vector3(10, 3));
        var flash = Find<clarao>();
        flash.AdsMostrar();
        Assert.Equal(ShowResult.Finished, ads.adsX.RetornaEstado());
        Host.Frame(Program.Frame);
        Assert.False(flash.imageGameOver.activeSelf);
        flash.Resnascer();
        Assert.Equal(100, Vida.vidaSlider.value);
        Assert.True(Vida.canvas.activeSelf);
        Assert.False(Vida.gameOverCanvas.activeSelf);
        Assert.False(inimigo.activeSelf);
        Assert.Equal(musica, Find<Camera>().GetComponent<AudioSource>().clip);
        var ground = Object.FindObjectOfType<plataformas>().transform;
        float x = ground.position.x;
        Run(0.5f);
        Assert.True(ground.position.x < x - 4);

        // The second death gives no continue: reviving is allowed every other death.
        Die();
        Assert.True(Vida.gameOverCanvas.activeSelf);
        Assert.False(Vida.continueObjeto.activeSelf);
    }

    [Fact]
    public void RestartReloadsTheRunAndStartsItAtOnce() {
        Play();
        Run(0.5f);
        Die();
        var ninja = Find<MoveJogador>();
        // A nonzero distance proves the restart resets it.
        MoveJogador.metragem = 50;
        // On the game-over screen Ataque restarts the run.
        Press("Ataque");
        Run(0.1f);
        Assert.Equal("NewFase", Host.scene);
        Assert.NotSame(ninja, Find<MoveJogador>());
        Assert.Equal(0, MoveJogador.metragem);
        Assert.True(Find<MoveJogador>().canvas1.activeSelf);
        Assert.True(MoveJogador.podeIr);

        ninja = Find<MoveJogador>();
        ninja.GetComponent<pause>().Recomecar();
        Run(0.1f);
        Assert.NotSame(ninja, Find<MoveJogador>());
        Assert.True(Find<MoveJogador>().canvas1.activeSelf);
        Assert.True(MoveJogador.podeIr);
    }
}
