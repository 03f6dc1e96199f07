using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The game keeps its state in statics, as it does in Unity: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Loads the example's scenes and runs their frames.
static class Game {
    static Game() => Scenes.Register();

    public static void Load(string scene, int level = 0, float frame = Program.Frame) {
        PlayerPrefs.SetInt("nvAtual", level);
        SceneManager.LoadScene(scene);
        Host.Frame(frame);
    }

    public static void Run(float seconds) {
        for (int i = 0; i < System.Math.Round(seconds / Program.Frame); i++) Host.Frame(Program.Frame);
    }

    // NewFase with the play button pressed.
    public static MoveJogador Play(int level = 0) {
        Load("NewFase", level);
        Find<MoveJogador>().Vai();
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
}
