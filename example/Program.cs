// The host's part: runs the game as Unity would. Loads "Menu", presses its start button, lets "Load" load
// "NewFase", presses the play button, and runs 60 frames a game second, pressing "Pulo" and "Ataque" now and
// then. Once a game second it prints what the player sees; it stops at the game over or after the seconds given.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program {
    public const float Frame = 1f / 60;

    public static void Main(string[] args) {
        int seconds = args.Length > 0 ? int.Parse(args[0]) : 60;
        Scenes.Register();
        SceneManager.LoadScene("Menu");
        Host.Frame(Frame);
        UnityEngine.Object.FindObjectOfType<Telas>().iniciar();
        while (Host.scene != "NewFase") Host.Frame(Frame);
        Console.WriteLine("scene: " + Host.scene);
        var ninja = UnityEngine.Object.FindObjectOfType<MoveJogador>();
        var vida = ninja.GetComponent<tiraLife>();
        ninja.Vai();
        string seen = "";
        for (int frame = 1; frame <= seconds * 60; frame++) {
            if (frame % 80 == 0) Host.Press("Pulo");
            if (frame % 80 == 10) Host.Release("Pulo");
            if (frame % 100 == 0) Host.Press("Ataque");
            if (frame % 100 == 5) Host.Release("Ataque");
            Host.Frame(Frame);
            if (frame % 60 == 0)
                Console.WriteLine($"{frame / 60,3}s  metros {ninja.metros.text}  kunais {ninja.GetComponent<ninjaColetaveis>().quantasKunais.text}  vida {vida.vidaSlider.value}");
            var boss = GameObject.FindGameObjectWithTag("Boss");
            string now = $"scene {Host.scene}, level {fase1.nivelAtual}, missions {(fase1.fs1.miss1C ? "done" : "open")}/{(fase1.fs1.miss2C ? "done" : "open")}"
                + (boss ? $", boss life {boss.GetComponent<hpBoss>().vidaAtual}" : "");
            if (now != seen) Console.WriteLine(seen = now);
            if (vida.isDead) {
                Console.WriteLine($"game over at {ninja.metros.text}");
                return;
            }
        }
    }
}
