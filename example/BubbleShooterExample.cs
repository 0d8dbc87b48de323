/*
 * Builds a Bubble Shooter scene in code, drives it frame by frame, and prints what the camera,
 * tutorial, timer and server show. Build registers a builder for each scene name, loads one, and
 * starts a server only when the builder produced ConnectionConfigs. The returned
 * BubbleShooterScene is the shared state: the scene lambdas fill it and Run reads it back. Run
 * builds "map" at several screen sizes, then "game" at several levels, and finally plays the round
 * timer of the last "game" scene through to GameComplete.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BubbleShooter;
using Sfs2X.Requests;
using Sfs2X.Server;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>What a player looks at in a Bubble Shooter scene ("map" holds only the camera).</summary>
public class BubbleShooterScene
{
    /// <summary>
    /// Both scene builders set this, and each Build makes a new camera, so it holds the camera from
    /// the latest load.
    /// </summary>
    public Camera camera;
    public mainscript main;
    public GameEvent gameEvent;
    public MenuManager menu;
    public Timer timer;
    public Text timerText;
    public Tutorial tutorial;
    public GameObject loadingPanel;
    /// <summary>
    /// Only the "game" builder fills this; Build tests it to decide whether to start a server.
    /// </summary>
    public ConnectionConfigs configs;
    public GameServer server;
}

public static class BubbleShooterExample
{
    /// <summary>
    /// The sizes the builders give each new camera; Run prints them next to the size the camera
    /// reports after the scene has loaded.
    /// </summary>
    public const float MapCameraSize = 14f, GameCameraSize = 10f;

    /// <summary>Registers the scenes "map" and "game" and loads one; for "game" it starts the server
    /// stand-in where the scene's ConnectionConfigs points, with the room and its "gameState".</summary>
    public static BubbleShooterScene Build(string sceneName)
    {
        var s = new BubbleShooterScene();
        // These are registered on every call so that each builder writes into this call's s. Build
        // reads s.configs right after LoadScene, so it depends on the builder having run by then.
        SceneManager.RegisterScene("map", () => s.camera = MakeCamera(MapCameraSize));
        SceneManager.RegisterScene("game", () => BuildGame(s));
        SceneManager.LoadScene(sceneName);
        // A "map" load leaves configs null, so no server starts and s.server stays null.
        if (s.configs != null) s.server = Program.StartServer(s.configs, "Running");
        return s;
    }

    static void BuildGame(BubbleShooterScene s)
    {
        s.camera = MakeCamera(GameCameraSize);
        s.main = new GameObject("mainscript").AddComponent<mainscript>();
        s.gameEvent = new GameObject("GameEvent").AddComponent<GameEvent>();
        s.menu = new GameObject("MenuManager").AddComponent<MenuManager>();

        var timer = new GameObject("Timer");
        s.timerText = timer.AddComponent<Text>();
        s.timer = timer.AddComponent<Timer>();

        var tip = new GameObject("Tutorial");
        s.tutorial = tip.AddComponent<Tutorial>();
        s.tutorial.label = Child(tip, "Label").AddComponent<Text>();
        s.tutorial.picture = Child(tip, "Picture").AddComponent<Image>();
        // There are thirteen tips, labelled "Tip 1" to "Tip 13", with sprites named "tip1" to
        // "tip13". Run reports which of them the Tutorial puts on its label and picture.
        s.tutorial.labels = Enumerable.Range(1, 13).Select(i => "Tip " + i).ToArray();
        s.tutorial.pictures = Enumerable.Range(1, 13).Select(i => new Sprite { name = "tip" + i }).ToArray();

        var loading = new GameObject("Loading").AddComponent<Loading>();
        // The panel starts inactive; Run prints its activeSelf after the round timer has run out.
        loading.panel = s.loadingPanel = Child(loading.gameObject, "Panel", false);
        loading.messageText = Child(s.loadingPanel, "Message").AddComponent<TextMeshProUGUI>();
        loading.versionText = Child(s.loadingPanel, "Version").AddComponent<TextMeshProUGUI>();

        s.configs = Program.AddNetworkService("ScoreGames", "bubble_shooter");

        var controller = new GameObject("ScoreGamesController").AddComponent<ScoreGamesController>();
        controller.refs = new Refs
        {
            sounds = new List<Common.SoundClip>(),
            musicAudioSource = Child(controller.gameObject, "Music").AddComponent<AudioSource>(),
            soundEffectAudioSource = Child(controller.gameObject, "Effects").AddComponent<AudioSource>(),
            noInternetPanel = Child(controller.gameObject, "NoInternetPanel", false),
        };
    }

    static Camera MakeCamera(float size)
    {
        var camera = new GameObject("Main Camera").AddComponent<Camera>();
        camera.orthographicSize = size;
        camera.gameObject.AddComponent<CameraSize>();
        return camera;
    }

    /// <summary>
    /// Creates a named child under parent; passing active as false leaves it inactive from the
    /// start.
    /// </summary>
    static GameObject Child(GameObject parent, string name, bool active = true)
    {
        var g = new GameObject(name);
        g.transform.SetParent(parent.transform);
        g.SetActive(active);
        return g;
    }

    /// <summary>Runs frames of one second with the game's own per-tick prints muted.</summary>
    static void Quietly(float seconds)
    {
        var console = Console.Out;
        // Swaps the console writer so the frames print nothing; the finally restores the saved
        // writer even if a frame throws.
        Console.SetOut(TextWriter.Null);
        try { Program.Frames(seconds, 1f); }
        finally { Console.SetOut(console); }
    }

    public static void Run()
    {
        Console.WriteLine("== Camera in the scene \"map\" (its own size " + MapCameraSize + ")");
        // Four portrait resolutions, each building a fresh "map" scene, so every printed camera
        // size belongs to that screen shape.
        foreach (var (w, h) in new[] { (1080, 1920), (768, 1024), (1080, 2376), (1080, 2400) })
        {
            Screen.width = w;
            Screen.height = h;
            var map = Build("map");
            Console.WriteLine($"{w}x{h}: camera size {map.camera.orthographicSize}, frame rate {Application.targetFrameRate}");
        }

        Console.WriteLine("== Scene \"game\" (camera size " + GameCameraSize + "): camera and tutorial tip by level");
        BubbleShooterScene s = null;
        foreach (var (level, w, h) in new[] { (3, 1080, 1920), (11, 1080, 2160), (20, 1080, 2160) })
        {
            // Stops the previous round's server before the next Build starts another; on the first
            // pass s is null and the call is skipped.
            s?.server.Stop();
            Screen.width = w;
            Screen.height = h;
            s = Build("game");
            s.main.currentLevel = level; // the gameplay's level
            Program.Frames(0.5f);
            // The tip is read only while the Tutorial object is active, so an inactive tutorial
            // prints "no tip shown".
            var tip = s.tutorial.gameObject.activeSelf
                ? $"tip \"{s.tutorial.label.text}\" with picture {s.tutorial.picture.sprite.name}"
                : "no tip shown";
            Console.WriteLine($"{w}x{h} level {level}: camera size {s.camera.orthographicSize}, {tip}, game state {s.gameEvent.GameStatus}");
        }

        // This uses the last "game" scene from the loop, the one at level 20.
        Console.WriteLine("== Round timer (finalTime " + s.timer.finalTime + ")");
        s.menu.score = 4200; // the gameplay's score
        s.timer.StartTimer();
        // Muted runs of 1, 59 and 59 seconds put the prints at 1, 60 and 119 seconds after
        // StartTimer. The one-second frame after them runs unmuted, so the game's own print for
        // that tick appears.
        Quietly(1);
        Console.WriteLine("after 1 s the timer shows " + s.timerText.text);
        Quietly(59);
        Console.WriteLine("after 60 s: " + s.timerText.text);
        Quietly(59);
        Console.WriteLine("after 119 s: " + s.timerText.text + "; the next tick:");
        Program.Frames(1f);
        // After five more one-second frames, the line below prints the timer text and whether the
        // loading panel is shown.
        Program.Frames(5f, 1f);
        Console.WriteLine($"5 s later the timer still shows {s.timerText.text}; loading panel {(s.loadingPanel.activeSelf ? "shown" : "hidden")}");
        s.menu.GameComplete();
        Program.Frames(1f);
        Console.WriteLine("The server received (GameComplete called once more at the end):");
        foreach (var r in s.server.Received)
            Console.WriteLine("  " + (r is ExtensionRequest e ? e.ToString() : r.GetType().Name));
        s.server.Stop();
    }
}
