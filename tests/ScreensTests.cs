/*
 * Checks the menu, loading and credits scenes. Some menu buttons store a destination under the
 * PlayerPrefs key "ondeIr" and open Load, while others open their scene directly. Load cycles its
 * dots and then opens the stored scene. The credits scroll up and end in Menu.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class ScreensTests {
    [Fact]
    public void MainMenuButtonsLoadTheirScenes() {
        Load("Menu");
        var telas = Find<Telas>();
        telas.iniciar();
        // A single frame is enough for iniciar to switch scenes.
        Host.Frame(Program.Frame);
        Assert.Equal("Load", Host.scene);
        Assert.Equal("NewFase", PlayerPrefs.GetString("ondeIr"));
        Assert.Contains(telas.botaoIniciar, telas.som.played);

        Load("Menu");
        Find<Telas>().Fase2();
        Host.Frame(Program.Frame);
        Assert.Equal("Fase 2", PlayerPrefs.GetString("ondeIr"));
        Assert.Equal("Load", Host.scene);

        Load("Menu");
        Find<Telas>().Fase3();
        // Fase3 and Fase4 open their scene without going through Load, and the check waits two
        // frames.
        Run(2 * Program.Frame);
        Assert.Equal("Fase 3", Host.scene);

        Load("Menu");
        Find<Telas>().Fase4();
        Run(2 * Program.Frame);
        Assert.Equal("Fase 4", Host.scene);

        Load("Menu");
        Find<Telas>().credito();
        Host.Frame(Program.Frame);
        Assert.Equal("creditos", Host.scene);
    }

    [Fact]
    public void LoadingScreenCyclesItsTextThenLoadsTheSceneAsked() {
        PlayerPrefs.SetString("ondeIr", "NewFase");
        // Each pair reloads the scene with a first frame of the given length; a dot is added every
        // half second, and after three dots the text wraps back to "loading".
        foreach (var (seconds, text) in new[] { (0.1f, "loading."), (0.6f, "loading.."), (1.1f, "loading..."), (1.6f, "loading") }) {
            Load("Load", frame: seconds);
            Assert.Equal(text, Find<load>().loading.text);
        }
        // One more frame after the last check opens the scene named by ondeIr.
        Host.Frame(Program.Frame);
        Assert.Equal("NewFase", Host.scene);
    }

    [Fact]
    public void CreditsScrollUpStopWhileTheMouseIsHeldAndEndInTheMenu() {
        Load("creditos");
        var texto = Find<moveText>().transform;
        float y = texto.localPosition.y;
        Run(1);
        // The text rises 135 units per second.
        Assert.Equal(y + 135, texto.localPosition.y, 0.5);
        Host.Press("mouse 0");
        Run(1);
        // Holding mouse button 0 freezes the text where it was.
        Assert.Equal(y + 135, texto.localPosition.y, 0.5);
        Host.Release("mouse 0");
        Run(12);
        Assert.Equal("Menu", Host.scene);

        var fundo = Find<movefundo>();
        float x = fundo.transform.position.x;
        Run(1);
        // The menu background moves velFun units in x per second.
        Assert.Equal(x + fundo.velFun, fundo.transform.position.x, 0.1);
    }
}
