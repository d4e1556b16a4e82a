/*
 * Runs one level from the console: arguments fill stored preferences, then each input line becomes
 * a button click, a message to the player or a run of frames. After every command the requested
 * scene is checked. Level1 rebuilds the scene, and any other name ends the process. Then the
 * canvas state is printed.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The engine host's part for one level scene: stored preferences from the arguments, the scene,
/// the frames and the player's clicks, one command a line.
/// </summary>
public static class Program
{
    const float frameTime = 0.1f;
    static SniperControl sniper;

    public static void Main(string[] args)
    {
        foreach (string arg in args)
        {
            // Any other argument must be NAME=INTEGER, as Level=3; anything else throws before the
            // scene is built.
            if (arg == "timeincrease") GameOver.timeincrease = true;
            else PlayerPrefs.SetInt(arg.Split('=')[0], int.Parse(arg.Split('=')[1]));
        }
        Load();
        Console.WriteLine("Commands: aim, fire, pause, resume, restart, menu, wait SECONDS, StartMoment, StartMoment2, quit");
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            // Read afresh for each command, because a Level1 reload replaces sniper.
            Transform canvas = sniper.can.transform;
            switch (words[0])
            {
                case "aim": Click(canvas.GetChild(1)); break;
                case "fire": Click(canvas.GetChild(3)); break;
                case "pause": Click(canvas.GetChild(14)); break;
                case "resume": Click(canvas.GetChild(13).GetChild(2)); break;
                case "restart": Click(canvas.GetChild(13).GetChild(1)); break;
                case "menu": Click(canvas.GetChild(13).GetChild(0)); break;
                case "StartMoment":
                case "StartMoment2": sniper.gameObject.SendMessage(words[0]); break;
                case "wait":
                    // Steps 0.1-second frames until within half a frame of the asked time, so
                    // float drift adds no extra frame: wait 1 gives ten frames. A reload during
                    // the wait goes on stepping the new scene.
                    for (float waited = 0; waited < float.Parse(words[1]) - frameTime / 2; waited += frameTime)
                    {
                        SceneManager.Step(frameTime);
                        SceneAsked();
                    }
                    break;
                default: Console.WriteLine("Unknown command: " + words[0]); break;
            }
            SceneAsked();
            Show();
        }
    }

    static void Load()
    {
        sniper = LevelScene.Build();
        // A zero-length step runs each behaviour's Start and first Update without any time
        // passing.
        SceneManager.Step(0);
        // FindIndex gives -1 when no level child is active, so 0 prints as none; otherwise the
        // number is 1-based, child index 1 showing as 2.
        int shownLevel = sniper.level.Cast<Transform>().ToList().FindIndex(child => child.gameObject.activeSelf) + 1;
        Console.WriteLine("Scene Level1: Level " + PlayerPrefs.GetInt("Level") + ", player at " + sniper.transform.position + ", level child " + (shownLevel == 0 ? "none" : shownLevel.ToString()) + " shown");
        Show();
    }

    static void Click(Transform button)
    {
        // A hidden button, or one under a hidden parent, is not pressed: resume before pause
        // reports Resume is not shown.
        if (button.gameObject.activeInHierarchy) button.GetComponent<Button>().onClick.Invoke();
        else Console.WriteLine(button.gameObject.name + " is not shown");
    }

    static void SceneAsked()
    {
        if (SceneManager.loading == "Level1") Load();
        else if (SceneManager.loading != null)
        {
            Console.WriteLine("Scene " + SceneManager.loading + " loaded, timeover " + SniperControl.timeover);
            Environment.Exit(0);
        }
    }

    static void Show()
    {
        Transform canvas = sniper.can.transform;
        // Indices of the active canvas children; as built, these are 1 3 4 5 8 9 10 11 12 14.
        string shown = string.Join(" ", Enumerable.Range(0, 16).Where(i => canvas.GetChild(i).gameObject.activeSelf));
        Console.WriteLine("Timer " + sniper.TimerLabel.text + " | Enemies " + sniper.killedEnemiesText.text + sniper.totallEnemiesText.text
            + " | Field of view " + sniper.cam.fieldOfView + " | Canvas shown " + shown
            + " | Bullet icons " + sniper.bullets.Cast<Transform>().Count(icon => icon.gameObject.activeSelf)
            + " | Bullets spawned " + SceneManager.objects.Count(spawned => spawned.name == "Bullet(Clone)"));
    }
}
