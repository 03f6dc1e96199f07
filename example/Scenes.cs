// The host's part: builds the game's scenes from what the scripts look up, read and set (no scene files;
// art and sound are blank placeholders with a size or a length), and registers them with the stand-in.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {
    /// <summary>
    /// Each name must equal the string a script passes to a scene load. Host.Build builds nothing
    /// for a name with no builder, leaving an empty scene, and registering a name a second time
    /// replaces its builder.
    /// </summary>
    public static void Register() {
        Host.Register("Menu", Menu);
        Host.Register("Load", Load);
        Host.Register("creditos", Credits);
        Host.Register("NewFase", NewFase);
    }

    /// <summary>
    /// Each builder runs inside Host.Build after the previous scene's objects are dropped, so
    /// everything a scene needs must be created here. Active objects are woken only after the
    /// builder returns, so every field set here is already in place when Awake runs.
    /// </summary>
    static void Menu() {
        var menu = Obj("Menu");
        var telas = menu.AddComponent<Telas>();
        telas.som = menu.AddComponent<AudioSource>();
        telas.botaoIniciar = Sound("botaoIniciar");
        telas.botaoTutorial = Sound("botaoTutorial");
        // The Menu scene has no Camera, so Host.Visibility returns at once and sends no visibility
        // messages in it.
        Obj("fundo").AddComponent<movefundo>().velFun = -2;
    }

    static void Load() {
        var tela = Obj("Load", ui: true);
        tela.AddComponent<load>().loading = Label("loading", tela);
    }

    static void Credits() {
        var texto = Obj("creditos", ui: true);
        texto.AddComponent<Text>();
        texto.AddComponent<moveText>();
    }

    static void NewFase() {
        // The camera sits at (0, 5) with orthographic size 10, so Host.Visibility counts y from -5
        // to 15 as in view, and x within 10 times the camera's aspect on either side.
        var camera = Obj("Main Camera", null, 0, 5);
        camera.AddComponent<Camera>().orthographicSize = 10;
        var musica = camera.AddComponent<AudioSource>();
        // Six clips, fase0 to fase5: the first plays on the camera's looping source, and the whole
        // array goes to fase1 below.
        var fasesMusicas = Sounds("fase", 6);
        musica.clip = fasesMusicas[0];
        musica.loop = true;
        camera.AddComponent<AudioListener>();
        camera.AddComponent<cameraSeguir>();

        var chao = new GameObject[2];
        // Two solid 40-by-4 platforms with no body, at x 0 and 36. They span -20..20 and 16..56,
        // so they overlap by 4 units, and their tops are at y 2. Because they have no Rigidbody2D,
        // Host.Physics treats them as ground for falling bodies.
        for (int i = 0; i < 2; i++) {
            chao[i] = Thing("plataforma" + i, null, 40, 4, false, x: 36 * i);
            chao[i].tag = "Chao";
            // Layer 8 is the bit that move.chao = 1 << 8 (256) selects further down.
            chao[i].layer = 8;
        }
        // A second loop is needed because each platform refers to the other, so both must exist
        // first; 1 - i pairs 0 with 1 and 1 with 0.
        for (int i = 0; i < 2; i++) chao[i].AddComponent<plataformas>().outraPlataforma = chao[1 - i];

        var sons = Obj("sons").AddComponent<AudioSource>();
        // A 1-by-2 solid collider with gravity scale 5 at (-8, 3). Its bottom is at y 2, the
        // platforms' top, so it starts standing on the first platform.
        var ninja = Thing("Ninja", null, 1, 2, false, 5, -8, 3);
        ninja.tag = "Player";
        var animador = ninja.AddComponent<Animator>();
        ninja.AddComponent<ParticleSystem>();
        var som = ninja.AddComponent<AudioSource>();
        var move = ninja.AddComponent<MoveJogador>();
        var coleta = ninja.AddComponent<ninjaColetaveis>();
        var vida = ninja.AddComponent<tiraLife>();
        var acoes = ninja.AddComponent<outrasAcoes>();
        ninja.AddComponent<buffs>().pumaSom = Sound("puma");
        var pausa = ninja.AddComponent<pause>();
        move.animador = animador;
        // Thing added this Rigidbody2D because a gravity value was given.
        move.jogadorRigidbody = ninja.GetComponent<Rigidbody2D>();
        move.forcaPulo = 1200;
        // Local y -1 is the bottom edge of the 2-unit-tall ninja.
        move.checarChao = Obj("checarChao", ninja, 0, -1).transform;
        move.chao = 1 << 8;
        move.som = som;
        move.somFase = sons;
        move.pular = Sound("pular");
        move.andar = Sound("andar");
        move.indoFase = Sound("indoFase");
        // With trigger null and no gravity it is a sprite only: no collider and no body, so it
        // takes no part in physics.
        move.sombra = Thing("sombra", ninja, 1, 0.2f, null, y: -1);
        coleta.kunais = 10;
        coleta.som = som;
        coleta.coletar = Sound("coletar");
        coleta.poweUP = Sound("poweUP");
        coleta.lifeUP = Sound("lifeUP");
        vida.som = som;
        vida.dano = Sound("dano");
        vida.morteSom = Sound("morte");
        acoes.som = som;
        acoes.somtiro = Sound("tiro");
        acoes.somTiroGato = Sound("tiroGato");
        // 0.8 units right of the ninja's centre, just past its half-width of 0.5.
        acoes.pos = Obj("pos", ninja, 0.8f, 0).transform;
        pausa.somPlayer = som;
        pausa.som = sons;
        pausa.botaoIniciar = Sound("botao");

        // The HUD: what a player sees during the run; Vai shows it.
        var hud = Obj("Canvas", ui: true, active: false);
        // The canvas is built inactive. Host.Build wakes only objects active in the hierarchy, and
        // Host.Frame runs Start and Update only for those, so every script under it sleeps until
        // it is activated.
        move.canvas1 = hud;
        vida.canvas = hud;
        move.metros = Label("metros", hud);
        coleta.quantasKunais = Label("kunais", hud);
        // The slider starts full: its value equals maxValue, 100.
        vida.vidaSlider = Obj("vida", hud, ui: true).AddComponent<Slider>();
        vida.vidaSlider.maxValue = 100;
        vida.vidaSlider.value = 100;
        vida.damageImage = Picture("dano", hud);
        // Color.clear makes the damage overlay fully transparent until a script gives it a colour.
        vida.damageImage.color = Color.clear;
        // No field holds this object, so scripts can reach it only through its tag or name.
        Obj("OndeIrKunai", hud, -15, 13, ui: true).tag = "OndeIrKunai";
        pausa.menuUI = Picture("pausar", hud).gameObject;
        var poderCristal = Picture("poderCristal", hud, false).gameObject;
        poderCristal.AddComponent<Animator>();
        poderCristal.AddComponent<poderAnima>();
        // The y argument of Picture places this 53 units up on the canvas; the completion banner
        // below sits at 70.
        var intro = Picture("mostrarMissoes", hud, y: 53);
        intro.gameObject.AddComponent<AudioSource>();
        var missoes = intro.gameObject.AddComponent<mostrarMissoes>();
        missoes.missoesAtuais = Art("missoesAtuais");
        missoes.nvMissoes = Arts("nivel", 3);
        missoes.somComecou = Sound("comecou");
        missoes.somMIssoesAtuais = Sound("missoesAtuais");
        missoes.desafiosSom = Sound("desafios");
        var banner = Picture("missaoCompleta", hud, y: 70);
        banner.gameObject.AddComponent<AudioSource>();
        banner.gameObject.AddComponent<missoesCompletas>().audioConcluido = Sound("concluido");
        var telaDesafios = Picture("desafios", hud, false).gameObject;
        telaDesafios.AddComponent<AudioSource>();
        missoes.desafiosAnima = telaDesafios.AddComponent<Animator>();
        var desafio = telaDesafios.AddComponent<desafios>();
        desafio.somClick = Sound("click");
        desafio.degrade = Picture("degrade", hud, false).gameObject.AddComponent<Animator>();
        // pauseUI starts inactive, and its two children inherit that. pauseMissoes is active
        // itself but not in the hierarchy, while desafiosMoldura is inactive on both counts.
        pausa.pauseUI = Obj("pausa", hud, ui: true, active: false);
        var pauseMissoes = Obj("pauseMissoes", pausa.pauseUI, ui: true);
        var desafiosMoldura = Obj("desafiosMoldura", pausa.pauseUI, ui: true, active: false);

        // The boss screens.
        var telaChefe = Obj("CanvasBoss", ui: true);
        // As with OndeIrKunai, no field holds the boss life slider or the boss damage image; they
        // are reachable only by tag or name.
        Obj("VidaBoss", telaChefe, ui: true).AddComponent<Slider>().tag = "VidaBoss";
        var danoBoss = Picture("DamageBoss", telaChefe);
        danoBoss.tag = "DamageBoss";
        danoBoss.color = Color.clear;
        var chegandoBoss = Picture("chegandoBoss", telaChefe, false);
        chegandoBoss.gameObject.AddComponent<Animator>();
        var telaBoss = Picture("telaBoss", telaChefe, false).gameObject;
        // The Animator goes on the same object as bossAparicao and is handed to its boss field;
        // respaw.telaBoss below points at this object too.
        telaBoss.AddComponent<bossAparicao>().boss = telaBoss.AddComponent<Animator>();

        // Prefabs: only their clones live.
        var mensagem = Thing("mensagem", null, 2, 1, null);
        mensagem.AddComponent<mensagensEsp>();
        mensagem.AddComponent<especialMensagens>();
        // Host.Prefab removes mensagem's whole tree from Host.objects, so the original gets no
        // Start, Update, physics or visibility; only copies made by Host.Clone do. The same object
        // is still handed to bolaMove and cactoMorte below as a plain reference.
        coleta.messagemPegandoCaixa = Host.Prefab(mensagem);
        acoes.tiro = Host.Prefab(Shot("tiro"));
        acoes.tiroGato = Host.Prefab(Shot("tiroGato"));

        // The box and the life item are triggers with gravity 1; they exist only as the drop
        // prefabs given to bola below.
        var caixa = Thing("caixaKunais", null, 1, 1, true, 1);
        var kunaisCaixa = caixa.AddComponent<kunaisCaixa>();
        kunaisCaixa.quantas = 5;
        kunaisCaixa.impulco = new Vector2(0, 300);
        kunaisCaixa.particulas = Obj("particulas", caixa);
        var vidaItem = Thing("vida", null, 1, 1, true, 1);
        vidaItem.AddComponent<Animator>();
        vidaItem.AddComponent<pegaVida>();

        var bola = Thing("bola", null, 1.5f, 1.5f, false, 2);
        bola.tag = "Inimigo";
        bola.AddComponent<Animator>();
        bola.AddComponent<AudioSource>();
        bola.AddComponent<ParticleSystem>();
        bola.AddComponent<inimigoMorte>().somMorre = Sound("bolaMorre");
        bola.AddComponent<bolaMove>().missaoCompleta = mensagem;
        var drop = bola.AddComponent<dropItens>();
        // Clone remaps only references inside the cloned object's own tree. Every bola clone's
        // itens therefore still point at these two prefabs, not at copies.
        drop.itens = new[] { Host.Prefab(caixa), Host.Prefab(vidaItem) };
        // Two entries, in the same order as itens: 3 for the box and 1 for the life item.
        drop.chances = new[] { 3, 1 };

        var respaw = Obj("inimigos").AddComponent<RespawInimigos>();
        // The cacto is built inline and made a prefab at once; the bola entry is the object set up
        // above.
        respaw.inimigos = new[] { Host.Prefab(bola), Host.Prefab(Cactus("cacto", "Cacto", mensagem)) };
        var pedra = Cactus("pedra", "Pedra", mensagem);
        pedra.AddComponent<pedraMove>();
        respaw.inimigosExtras = new[] { Host.Prefab(pedra) };
        var raio = Thing("raio", null, 20, 1, true);
        raio.AddComponent<raiosPoder>();
        // Boss builds all three bosses alike, and each then gets its own attack script. boss1 also
        // gets a move script and a firing point; boss3 gets a firing point and the raio prefab as
        // its strike.
        var bosses = new[] { Boss("boss1"), Boss("boss2"), Boss("boss3") };
        bosses[0].AddComponent<boss1Move>();
        var ataque1 = bosses[0].AddComponent<Boss1Ataque>();
        // saida sits 2 units left of the boss's centre, and Clone points it at the clone's own
        // child.
        ataque1.saida = Obj("saida", bosses[0], -2, 0).transform;
        ataque1.somAtaque = Sound("ataque1");
        bosses[1].AddComponent<boss2Ataque>().somAtaque = Sound("ataque2");
        var ataque3 = bosses[2].AddComponent<bossAtaqueTipo3>();
        ataque3.saida = Obj("saida", bosses[2], -2, 0).transform;
        ataque3.golpe = Host.Prefab(raio);
        ataque3.somGolpe = Sound("golpe");
        // Select(Host.Prefab) is lazy, so ToArray is what actually removes each boss from the live
        // objects, here and now.
        respaw.bosses = bosses.Select(Host.Prefab).ToArray();
        // Six countdown images, contagem0 to contagem5.
        respaw.contagem = Arts("contagem", 6);
        respaw.telaBoss = telaBoss;
        respaw.chegandoBoss = chegandoBoss;
        respaw.preparece = Art("prepare");
        respaw.chefaoChegando = Art("chefaoChegando");
        respaw.somBoss = Sound("boss");

        // The game-over screen, with the continue flash and the restart under it.
        var telaFim = Obj("gameover", ui: true);
        telaFim.AddComponent<AudioSource>();
        var fim = telaFim.AddComponent<gameover>();
        fim.metragem = Label("metragem", telaFim);
        // Pictures always makes exactly three images, so this gives estado0..2 and the next line
        // completa0..2.
        fim.missoesEstados = Pictures("estado", telaFim);
        fim.missoesCompletas = Pictures("completa", telaFim);
        fim.somMissoes = Sound("missoes");
        fim.botaoJogar = Picture("jogar", telaFim).rectTransform;
        fim.distacia = Picture("distancia", telaFim).rectTransform;
        var continuar = Picture("continuar", telaFim).gameObject;
        continuar.AddComponent<Animator>();
        continuar.AddComponent<clarao>().imageGameOver = Picture("imagem", telaFim).gameObject;
        var reiniciar = Obj("reiniciar", telaFim, ui: true);
        reiniciar.AddComponent<AudioSource>();
        reiniciar.AddComponent<Restarter>().botaoVolta = Sound("volta");
        // tiraLife holds both the game-over canvas and the continue flash, which makes it the
        // ninja's only link to this screen.
        vida.gameOverCanvas = telaFim;
        vida.continueObjeto = continuar;

        // The level screen, the credits and the congratulations.
        var telaFase = Obj("faseCompleta", ui: true);
        telaFase.AddComponent<Animator>();
        telaFase.AddComponent<AudioSource>();
        var completa = telaFase.AddComponent<faseCompleta>();
        // Pictures always makes three images, which the tuple assignments below rely on for
        // indexes 0 to 2.
        var mis = Pictures("missao", telaFase);
        var misC = Pictures("missaoCompleta", telaFase);
        (completa.mis1I, completa.mis2I, completa.mis3I) = (mis[0], mis[1], mis[2]);
        (completa.mis1C, completa.mis2C, completa.mis3C) = (misC[0], misC[1], misC[2]);
        completa.animaPremios = Picture("premios", telaFase).gameObject.AddComponent<Animator>();
        // Built inactive, as are irDesafios, the credits and parabens below; continuar, premios
        // and the mission images start active.
        completa.nextFase = Picture("proximaFase", telaFase, false).gameObject;
        completa.desafios = Picture("irDesafios", telaFase, false).gameObject;
        completa.continuar = Picture("continuar", telaFase).rectTransform;
        completa.completo = Sound("completo");
        completa.premiacao = Sound("premiacao");
        completa.creditos = Obj("creditos", telaFase, ui: true, active: false);
        // parabens is itself inactive and sits under the inactive credits object, so both must be
        // activated before its script wakes.
        completa.creditos.AddComponent<finalJogo>().parabens = Obj("parabens", completa.creditos, ui: true, active: false);
        completa.creditos.GetComponent<finalJogo>().parabens.AddComponent<parabens>();

        // A 30-by-30 sprite with no collider and no body, placed far up and to the right at (120,
        // 60) and built inactive.
        var pedraPassa = Thing("pedraPassando", null, 30, 30, null, x: 120, y: 60, active: false);
        var passando = pedraPassa.AddComponent<pedraPassando>();
        passando.fundos = Enumerable.Range(0, 3).Select(i => Obj("fundo" + i)).ToArray();
        // fundo0..2 start active; atras0..3 start inactive.
        passando.coisasAtras = Enumerable.Range(0, 4).Select(i => Obj("atras" + i, active: false)).ToArray();

        var img = Obj("imgMissoes").AddComponent<imgMissoes>();
        img.missIncompletas = Arts("missao", 6);
        img.missCompletas = Arts("missaoCompleta", 6);
        img.missCMatarBoss = Art("bossCompleta");
        img.missInMatarBoss = Art("boss");
        img.miss1 = Picture("miss1", pauseMissoes);
        img.miss2 = Picture("miss2", pauseMissoes);

        // fase1 starts with the play button (MoveJogador.Vai), and the rows of kunais with it.
        var fase = Obj("fase");
        move.fase = fase;
        var f = fase.AddComponent<fase1>();
        f.miss1 = Picture("check1", pauseMissoes);
        f.miss2 = Picture("check2", pauseMissoes);
        f.miss3 = Picture("check3", pauseMissoes);
        f.concluidas = banner;
        f.fasesMusicas = fasesMusicas;
        // Dark grey: each RGB channel is 0.3, and the three-argument Color constructor sets alpha
        // to 1.
        f.chekDesativado = new Color(0.3f, 0.3f, 0.3f);
        f.pedraPassa = pedraPassa;
        f.gOver = fim;
        f.Canvas1 = hud;
        f.poderCristal = poderCristal;
        f.tresKunais = Picture("tresKunais", hud, false).gameObject;
        f.pular1 = Picture("pular1", hud).gameObject;
        f.pular2 = Picture("pular2", hud).gameObject;
        f.naoDeu = Picture("naoDeu", hud, false).gameObject;
        f.kunaisBonus = Picture("kunaisBonus", hud).gameObject;
        f.botaoContinuar = Picture("botaoContinuar", hud, false).gameObject;
        f.tempoText = Label("tempo", Obj("tempoPainel", hud, ui: true, active: false));
        f.mortosText = Label("mortos", Obj("mortosPainel", hud, ui: true, active: false));
        f.pauseMissoes = pauseMissoes;
        f.desafiosMoldura = desafiosMoldura;
        // desafio0..2 are built inactive inside a frame that is itself inactive.
        var dsf = Pictures("desafio", desafiosMoldura, false);
        (f.dsf1, f.dsf2, f.dsf3) = (dsf[0], dsf[1], dsf[2]);
        var fileira = Obj("fileiraKunais");
        fileira.AddComponent<AudioSource>();
        var mover = fileira.AddComponent<moverObjetos>();
        mover.perfect = Sound("perfect");
        // Five kunais spaced 1.5 apart along x (0, 1.5, 3, 4.5, 6). Each is a 0.5 trigger with a
        // zero-gravity body: Host.Physics never pulls it down, but because it has a body it can
        // still pair with colliders that have none.
        mover.filhos = Enumerable.Range(0, 5).Select(i => {
            var kunai = Thing("kunai" + i, fileira, 0.5f, 0.5f, true, 0, 1.5f * i);
            Obj("particulas", kunai).AddComponent<ParticleSystem>();
            // The array holds the kunais scripts. When fileira is cloned, Remap copies the array
            // and points each entry at the clone's own kunai.
            return kunai.AddComponent<kunais>();
        }).ToArray();
        // Prefab removes the row and all five kunais from the live objects; respawItens keeps the
        // original to clone from.
        Obj("itens", fase).AddComponent<respawItens>().kunais = Host.Prefab(fileira);

        var contador = Obj("contador");
        contador.AddComponent<contarMortos>();
        contador.AddComponent<finalFase>();
        Obj("ads").AddComponent<ads>().gameId = "ninja";
    }

    static GameObject Shot(string name) {
        // A 1-by-0.3 trigger with a body of gravity scale 0. It never falls, and its body lets
        // Host.Physics pair it with enemies that have no body.
        var tiro = Thing(name, null, 1, 0.3f, true, 0);
        tiro.AddComponent<tiroMove>();
        return tiro;
    }

    static GameObject Cactus(string name, string tipo, GameObject mensagem) {
        // A 1-by-2 trigger with gravity 1. Sounds and art are named after the kind, so pedra gets
        // pedraMorre and pedraMorto.
        var cacto = Thing(name, null, 1, 2, true, 1);
        cacto.tag = "Cacto";
        cacto.AddComponent<AudioSource>();
        cacto.AddComponent<ParticleSystem>();
        var morte = cacto.AddComponent<cactoMorte>();
        morte.tipo = tipo;
        morte.somMorte = Sound(name + "Morre");
        morte.morte = Art(name + "Morto");
        morte.cactoMissaoCompleta = mensagem;
        morte.sombra = Obj("sombra", cacto, 0, -1);
        cacto.AddComponent<enemyAtaque>();
        return cacto;
    }

    static GameObject Boss(string name) {
        // A 3-by-4 solid collider with a body of gravity scale 0. Sounds are named after the boss,
        // so boss2 gets boss2Morre and boss2Dano.
        var boss = Thing(name, null, 3, 4, false, 0);
        boss.tag = "Boss";
        boss.AddComponent<Animator>();
        boss.AddComponent<AudioSource>();
        var hp = boss.AddComponent<hpBoss>();
        hp.morteSom = Sound(name + "Morre");
        hp.dano = Sound(name + "Dano");
        return boss;
    }

    // Shared shapes.
    static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, bool ui = false, bool active = true) {
        var o = new GameObject(name);
        // A UI object gets its RectTransform before it is parented or placed.
        if (ui) o.AddComponent<RectTransform>();
        // The Object-to-bool test treats a null parent as false, which leaves the object at the
        // root.
        o.transform.parent = parent ? parent.transform : null;
        // The position is set after the parent, so x and y are relative to that parent.
        o.transform.localPosition = new Vector3(x, y);
        o.SetActive(active);
        return o;
    }

    // An object with a sprite of that size; with a box collider unless trigger is null, and a body unless gravity is.
    static GameObject Thing(string name, GameObject parent, float width, float height, bool? trigger, float? gravity = null, float x = 0, float y = 0, bool active = true) {
        var o = Obj(name, parent, x, y, active: active);
        o.AddComponent<SpriteRenderer>().sprite = new Sprite(name, width, height);
        // trigger true gives a trigger and false a solid collider; either way the collider matches
        // the sprite's width and height.
        if (trigger != null) {
            var box = o.AddComponent<BoxCollider2D>();
            box.size = new Vector2(width, height);
            box.isTrigger = trigger.Value;
        }
        // A gravity of 0 still adds a body, just one that never falls.
        if (gravity != null) o.AddComponent<Rigidbody2D>().gravityScale = gravity.Value;
        return o;
    }

    static Text Label(string name, GameObject parent) => Obj(name, parent, ui: true).AddComponent<Text>();
    /// <summary>
    /// x is always 0 here; only y can be moved.
    /// </summary>
    static Image Picture(string name, GameObject parent, bool active = true, float y = 0) => Obj(name, parent, 0, y, true, active).AddComponent<Image>();
    static Image[] Pictures(string name, GameObject parent, bool active = true) => Enumerable.Range(0, 3).Select(i => Picture(name + i, parent, active)).ToArray();
    static Sprite Art(string name) => new Sprite(name, 1, 1);
    static Sprite[] Arts(string name, int count) => Enumerable.Range(0, count).Select(i => Art(name + i)).ToArray();
    static AudioClip Sound(string name) => new AudioClip(name, 1);
    static AudioClip[] Sounds(string name, int count) => Enumerable.Range(0, count).Select(i => Sound(name + i)).ToArray();
}
