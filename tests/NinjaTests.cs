using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

public class NinjaTests {
    static Transform Ninja => Find<MoveJogador>().transform;
    static Vector3 Ahead(float x) => Ninja.position + new Vector3(x, 0);

    [Fact]
    public void JumpLiftsTheNinjaOnceAndHeLandsBackOnThePlatform() {
        var ninja = Play();
        Run(0.5f);
        float y = ninja.transform.position.y;
        Assert.True(ninja.pisandoNoChao);
        Host.Press("Pulo");
        Run(0.2f);
        Assert.True(ninja.transform.position.y > y + 2);
        Assert.True(ninja.animador.GetBool("pular"));
        Assert.True(ninja.sombra.activeSelf);
        Assert.Contains(ninja.pular, ninja.som.played);
        Host.Release("Pulo");
        Host.Frame(Program.Frame);
        // After letting go in the air, a second press must not jump again, so the vertical speed
        // keeps falling.
        float vy = ninja.jogadorRigidbody.velocity.y;
        Press("Pulo");
        Assert.True(ninja.jogadorRigidbody.velocity.y < vy);
        Run(1.5f);
        Assert.True(ninja.pisandoNoChao);
        Assert.Equal(y, ninja.transform.position.y, 0.1);

        // With xPoder 2 a jump quadruples the speed for less than half a second.
        ninja.GetComponent<buffs>().xPoder = 2;
        Press("Pulo");
        Assert.Equal(4 * MoveJogador.velocidadeOriginal, plataformas.speed);
        Assert.Contains(ninja.GetComponent<buffs>().pumaSom, ninja.som.played);
        Run(0.5f);
        Assert.Equal(MoveJogador.velocidadeOriginal, plataformas.speed);
    }

    [Fact]
    public void ThrowTakesKunaisAndTheShotKillsEnemiesAndHurtsBosses() {
        Play();
        var coleta = Find<ninjaColetaveis>();
        var acoes = Find<outrasAcoes>();
        // Five kunais: one throw here, one at the cactus, then three in Atirar3x leave 0.
        coleta.kunais = 5;
        var bola = Spawn(0, Ahead(5));
        Press("Ataque");
        Assert.Equal(4, coleta.kunais);
        Assert.Single(Object.FindObjectsOfType<tiroMove>());
        Run(0.3f);
        Assert.True(bola.GetComponent<inimigoMorte>().isDie);
        Assert.Equal(1, contarMortos.inimigosMortos);
        Run(0.5f);
        Assert.False(bola.activeSelf);

        var cacto = Spawn(1, Ahead(5));
        Press("Ataque");
        Run(0.3f);
        Assert.True(cacto.GetComponent<cactoMorte>().isDie);
        Assert.Equal(1, contarMortos.cactosMortos);
        var pedra = Spawn(2, Ahead(5));
        acoes.Atirar3x();
        Assert.Equal(0, coleta.kunais);
        Assert.Equal(3, Object.FindObjectsOfType<tiroMove>().Length);
        Run(0.3f);
        Assert.True(pedra.GetComponent<cactoMorte>().isDie);
        Assert.Equal(1, contarMortos.pedrasMortas);

        // No kunais are left, so the press throws nothing.
        Press("Ataque");
        Assert.Empty(Object.FindObjectsOfType<tiroMove>());

        RespawInimigos.respIn.RespawBoss(1);
        var boss = GameObject.FindGameObjectWithTag("Boss").GetComponent<hpBoss>();
        boss.transform.position = Ahead(6);
        coleta.kunais = 1;
        Press("Ataque");
        Run(0.3f);
        Assert.Equal(boss.vidaMax - acoes.tiro.GetComponent<tiroMove>().dano, boss.vidaAtual);

        // The boss shot used the last kunai. With xPoder 2 the press still starts the throw.
        Find<buffs>().xPoder = 2;
        acoes.PararDeAtirar();
        Press("Ataque");
        Assert.True(acoes.GetComponent<Animator>().GetBool("atirar"));
        acoes.AtiraGato();
        Assert.Contains(acoes.somTiroGato, acoes.som.played);
        Assert.Contains(Object.FindObjectsOfType<tiroMove>(), t => t.gameObject.name == "tiroGato");
    }

    [Fact]
    public void RowsOfKunaisAndDroppedItemsAreCollected() {
        Play();
        var coleta = Find<ninjaColetaveis>();
        coleta.kunais = 0;
        Run(0.5f);
        // The timer is due at once, so the next frame brings out a row of kunais.
        respawItens.resp.tempo = respawItens.resp.tempoX;
        Host.Frame(Program.Frame);
        var fileira = Find<moverObjetos>();
        fileira.transform.position = Ahead(2);
        // The row is laid flat and sent straight at the ninja so he picks up all five.
        fileira.transform.eulerAngles = Vector3.zero;
        fileira.mover = Vector3.left;
        Run(1.5f);
        Assert.Equal(5, coleta.kunais);
        Assert.Equal(5, contarMortos.kunaisPegas);
        Assert.Contains(fileira.perfect, fileira.GetComponent<AudioSource>().played);

        Collect(new[] { 1, 0 });
        Assert.Equal(5 + Find<kunaisCaixa>().quantas, coleta.kunais);
        Assert.Contains(Object.FindObjectsOfType<mensagensEsp>(), m => System.Math.Abs(m.transform.position.x - Ninja.position.x) < 0.1);

        var vida = Find<tiraLife>();
        // Starts below the maximum, and the pickup must end at vidaMax exactly, not above.
        vida.vidaAtual = 95;
        var bola = Collect(new[] { 0, 1 });
        Assert.Contains(coleta.lifeUP, coleta.som.played);
        Assert.Equal(vida.vidaMax, vida.vidaAtual);
        Assert.Equal(vida.vidaMax, vida.vidaSlider.value);

        // Back and killed again while the life it dropped is still out, the bola drops a second one.
        bola.SetActive(false);
        Assert.Same(bola, Spawn(0, Ahead(12)));
        Host.Frame(Program.Frame);
        bola.GetComponent<inimigoMorte>().isDie = true;
        Host.Frame(Program.Frame);
        Assert.Equal(2, Object.FindObjectsOfType<pegaVida>().Length);
    }

    // A bola with these chances is killed, and what it drops is brought to the ninja.
    static GameObject Collect(int[] chances) {
        var bola = Spawn(0, Ahead(12));
        bola.GetComponent<dropItens>().chances = chances;
        Host.Frame(Program.Frame);
        bola.GetComponent<inimigoMorte>().isDie = true;
        Host.Frame(Program.Frame);
        var itens = bola.GetComponent<dropItens>().itens;
        // chances[0] > 0 means the first item dropped. Last takes the newest object of that name.
        var item = Object.FindObjectsOfType<Transform>().Last(t => t.gameObject.name == itens[chances[0] > 0 ? 0 : 1].name);
        item.position = Ninja.position;
        Run(0.2f);
        return bola;
    }

    [Fact]
    public void EnemiesAppearOnTheFarthestPlatformOnceTheIntroIsOverAndComeAtTheNinja() {
        Play();
        // Three seconds are still inside the intro, and no enemy comes before it ends.
        Run(3);
        Assert.Empty(Enemies());
        while (!mostrarMissoes.mostrado) Host.Frame(Program.Frame);
        Run(0.1f);
        var inimigo = Enemies().First().transform;
        float x = inimigo.position.x;
        Assert.True(x > Ninja.position.x + 20);
        Run(0.5f);
        Assert.True(inimigo.position.x < x - 4);
    }

    static GameObject[] Enemies() => RespawInimigos.respIn.inimigosX.Cast<GameObject>().Where(o => o.activeSelf).ToArray();

    [Fact]
    public void CactusHurtsAndDiesBolaHurtsUnlessLandedOnInCrystalFormJumpsAreCounted() {
        var ninja = Play();
        var vida = Find<tiraLife>();
        Run(0.5f);
        var cacto = Spawn(1, Ahead(1.5f));
        Run(0.3f);
        // A cactus hit takes 20 (100 to 80), and a bola then takes 10, to 70.
        Assert.Equal(80, vida.vidaAtual);
        Assert.True(cacto.GetComponent<cactoMorte>().isDie);

        Spawn(0, Ahead(3));
        Run(0.3f);
        Assert.Equal(70, vida.vidaAtual);

        Spawn(1, Ahead(4));
        // Jumping over a cactus counts it and costs no life.
        Press("Pulo");
        Run(1.5f);
        Assert.Equal(1, contarMortos.pularCactos);
        Assert.Equal(70, vida.vidaAtual);

        // Crystal form, dropped on the bola from 1.55 above at 5 down.
        ninja.GetComponent<buffs>().xPoder = 1;
        var bola = Spawn(0, Ahead(0.3f) - new Vector3(0, 0.25f));
        ninja.transform.position += new Vector3(0, 1.55f);
        ninja.jogadorRigidbody.velocity = new Vector2(0, -5);
        Run(0.1f);
        Assert.True(bola.GetComponent<inimigoMorte>().isDie);
        Assert.True(vida.vidaAtual >= 70);

        // The first cactus died, so its pool slot comes out again. Spawned 4 up, it falls to the
        // platform.
        var reusado = Spawn(1, Ahead(16) + new Vector3(0, 4));
        Assert.Same(cacto, reusado);
        Run(1);
        Assert.InRange(reusado.transform.position.y, 2.5f, 3.2f);
    }
}
