using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The game keeps its state in statics, as it does in Unity: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Loads the example's scenes and runs their frames.
static class Game {
    static Game() => Scenes.Register();

    public static void Load(string scene, int level = 0, float frame = Program.Frame) {
        // A new game, as a fresh start of the program has it.
        MoveJogador.telaEspecial = true;
        mostrarMissoes.mostrado = false;
        // podeReviver is private, so it is reached by reflection, and renaming it fails only when
        // a test runs.
        typeof(tiraLife).GetField("podeReviver", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, true);
        PlayerPrefs.SetInt("nvAtual", level);
        SceneManager.LoadScene(scene);
        Host.Frame(frame);
    }

    // A button pressed for one frame.
    public static void Press(string button) {
        Host.Press(button);
        Host.Frame(Program.Frame);
        Host.Release(button);
        Host.Frame(Program.Frame);
    }

    public static void Run(float seconds) {
        // Rounding keeps a quotient like 24.999 from dropping a frame. With 0.02 s frames, 0.5 s
        // runs 25.
        for (int i = 0; i < System.Math.Round(seconds / Program.Frame); i++) Host.Frame(Program.Frame);
    }

    // NewFase with the run started at once, as after a restart.
    public static MoveJogador Play(int level = 0) {
        MoveJogador.irLogo = true;
        Load("NewFase", level);
        Host.Frame(Program.Frame);
        return Find<MoveJogador>();
    }

    // Past the missions intro.
    public static MoveJogador Running(int level = 0) {
        var ninja = Play(level);
        while (!mostrarMissoes.mostrado) Host.Frame(Program.Frame);
        return ninja;
    }

    public static T Find<T>() where T : Component => Object.FindObjectOfType<T>();

    // A pooled enemy (0 bola, 1 cactus, 2 stone) brought out as RespawInimigos brings them.
    public static GameObject Spawn(int kind, Vector3 position) {
        // With every pooled enemy of that kind active, x runs off the pool and the array access
        // throws.
        for (int x = 0; ; x++) {
            var inimigo = RespawInimigos.respIn.inimigosX[kind, x];
            if (inimigo.activeInHierarchy) continue;
            inimigo.transform.position = position;
            if (inimigo.tag == "Cacto") {
                inimigo.GetComponent<enemyAtaque>().moverse = Vector3.left;
                inimigo.GetComponent<cactoMorte>().Reviver();
            } else {
                inimigo.GetComponent<inimigoMorte>().Reviver();
            }
            inimigo.SetActive(true);
            return inimigo;
        }
    }
}
