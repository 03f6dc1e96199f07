/*
 * Drives the run scene through the Game test helpers: each test loads or starts a level, advances
 * simulated time with Run, and checks the ninja, the ground platforms, the distance counter and
 * the camera. Ground returns every plataformas object in the scene, so indexes 0 and 1 follow
 * whatever order FindObjectsOfType gives.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

public class RunTests {
    static plataformas[] Ground() => Object.FindObjectsOfType<plataformas>();

    [Fact]
    public void NinjaDancesUntilThePlayButtonThenTheRunStarts() {
        // irLogo is cleared before Load, so the scene starts in the waiting state that the first
        // half of the test checks.
        MoveJogador.irLogo = false;
        Load("NewFase");
        var ninja = Find<MoveJogador>();
        float x = Ground()[0].transform.position.x;
        Run(1);
        Assert.True(ninja.animador.GetBool("danca"));
        Assert.False(ninja.canvas1.activeSelf);
        Assert.Equal(x, Ground()[0].transform.position.x);

        ninja.Vai();
        Run(1);
        Assert.False(ninja.animador.GetBool("danca"));
        Assert.True(ninja.canvas1.activeSelf);
        Assert.Contains(ninja.indoFase, ninja.somFase.played);
        Assert.True(fase1.fs1.gameObject.activeSelf);
        // Before Vai the first platform stayed in place; one second after it, the platform has
        // moved more than 9 units to the left.
        Assert.True(x - Ground()[0].transform.position.x > 9);
        Assert.False(mostrarMissoes.mostrado);
        // mostrado is still false just after the start; one more second later the missions panel
        // shows the missoesAtuais sprite.
        Run(1);
        Assert.Equal(Find<mostrarMissoes>().missoesAtuais, Find<mostrarMissoes>().GetComponent<UnityEngine.UI.Image>().sprite);
    }

    [Fact]
    public void PlatformThatLeavesTheViewIsPlacedAfterTheOther() {
        var ninja = Play();
        var ground = Ground();
        var (first, other) = (ground[0].transform, ground[1].transform);
        // A step up where the ninja's platform meets the next: he lands on top of the higher one.
        other.position = first.position + new Vector3(36, 3.5f);
        Run(4);
        // After four seconds the first platform has left the view and sits more than 30 units past
        // the other one.
        Assert.True(first.position.x > other.position.x + 30);
        Assert.True(ninja.pisandoNoChao);
        Assert.True(ninja.transform.position.y > other.position.y + 2);
        float angle = first.eulerAngles.z;
        // eulerAngles.z runs from 0 to 360, so a tilt within 6 degrees either way reads as at most
        // 6 or at least 354.
        Assert.True(angle <= 6 || angle >= 354);
    }

    [Fact]
    public void DistanceGrowsOnceTheMissionsIntroIsOver() {
        var ninja = Play();
        Run(2);
        Assert.Equal("", ninja.metros.text);
        while (!mostrarMissoes.mostrado) Host.Frame(Program.Frame);
        float metragem = MoveJogador.metragem;
        Run(2);
        // Growth is speed / 4 per second; with a speed of 20, two seconds add 10 metres, within
        // 0.2.
        Assert.Equal(metragem + 2 * plataformas.speed / 4, MoveJogador.metragem, 0.2);
        Assert.Equal(": " + (int)MoveJogador.metragem, ninja.metros.text);
    }

    [Fact]
    public void CameraFollowsTheNinjaAndTheGroundAndShakes() {
        Load("NewFase");
        var camera = Find<Camera>().transform;
        var ninja = Find<MoveJogador>().transform;
        camera.position = new Vector3(3, 9, -10);
        Run(10);
        // Takes the platform within 20 units of the ninja horizontally as the ground under him.
        var ground = Ground().First(p => System.Math.Abs(p.transform.position.x - ninja.position.x) < 20).transform;
        // Starting from an arbitrary (3, 9), after ten seconds the camera sits 8 units ahead of
        // the ninja and 5 above the ground.
        Assert.Equal(ninja.position.x + 8, camera.position.x, 0.1);
        Assert.Equal(ground.position.y + 5, camera.position.y, 0.1);

        Vector3 rest = camera.position;
        cameraSeguir.Tremida(0.5f);
        Run(0.5f);
        Assert.True((camera.position - rest).x != 0 && (camera.position - rest).y != 0);
    }
}
