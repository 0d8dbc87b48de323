/*
 * Builds the Tap 'Em Fast scene from code, wires its components the way the inspector would, and
 * then drives it frame by frame, printing what a player would see. Build registers Fill as the
 * scene's builder and loads the scene. It then starts a local server from the ConnectionConfigs
 * that Fill stored, and returns a TapEmFastScene whose fields point at the built objects.
 * TapEmFastScene's helpers turn player actions into engine calls: Touch and Leave send trigger
 * messages to the Controller, and Press and Tap press the mouse and advance frames. Run walks
 * through waiting, playing, pausing, scoring, missing, the menus and a scene reload. It reads
 * results back from the objects and from the ScoreGameOver requests the server received.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sfs2X.Requests;
using Sfs2X.Server;
using TapEmFast;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>The Tap 'Em Fast scene's objects that a player looks at, filled by the scene builder.</summary>
public class TapEmFastScene
{
    /// <summary>
    /// The same name both registers the builder and loads the scene, so the two calls must agree on
    /// it.
    /// </summary>
    public const string Name = "TapEmFast";
    public GameServer Server;
    public ConnectionConfigs Configs;
    public UiManager Ui;
    public Controller Game;
    public TapEmFast.Plane Plane;
    /// <summary>
    /// ResumeButton is parented under PauseScreen, so it is only visible while the pause screen is
    /// shown.
    /// </summary>
    public GameObject Centre, TurnHolder, WaitingRoom, FailPanel, PauseScreen, SoundPanel, PauseButton, ResumeButton;
    public EventSystem Events;
    /// <summary>
    /// The four markers in creation order, Turn0 to Turn3; Fill hands this same list object to the
    /// Controller.
    /// </summary>
    public List<GameObject> Turns;
    public List<Color> CameraColors;
    public Text Score;
    public Camera Camera;
    public SpriteRenderer OuterCircle;
    public AudioSource TapSound, FailSound;
    public AudioManager Sounds;
    public PauseGame Pause;
    public OpenSoundPanel SoundMenu;
    public audiocontrol Mute;
    public Toggle MuteToggle;
    public ExitGame Exit;
    public OpenLink Link;

    /// <summary>
    /// Picks the first marker in list order whose own active flag is set; LINQ's First throws
    /// InvalidOperationException when none is active.
    /// </summary>
    public GameObject ActiveTurn => Turns.First(t => t.activeSelf);

    /// <summary>The ScoreGameOver messages the server received: (score, isGameOver).</summary>
    public List<(float score, bool over)> Scores => Server.Received.OfType<ExtensionRequest>()
        .Where(r => r.ExtCmd == "ScoreGameOver")
        .Select(r => (r.Parameters.GetFloat("score"), r.Parameters.GetBool("isGameOver"))).ToList();

    /// <summary>The plane's angle around the centre in degrees, 0 to 360.</summary>
    public float PlaneAngle
    {
        get
        {
            var d = Plane.transform.position - Centre.transform.position;
            // Atan2 gives -180 to 180 degrees. For example, a plane at (0, 2) with the centre at
            // the origin gives 90, and a plane at (0, -2) gives -90.
            var a = (float)(Math.Atan2(d.y, d.x) * 180 / Math.PI);
            // Negative results are shifted by 360, so (0, -2) reads 270. The small tolerance keeps
            // rounding noise such as -0.0005 from jumping to almost 360.
            return a < -0.001f ? a + 360 : a;
        }
    }

    /// <summary>How far the marker holder is turned about z, in degrees, 0 to 360.</summary>
    public float HolderAngle
    {
        get
        {
            var q = TurnHolder.transform.rotation;
            // A rotation purely about z has the quaternion (0, 0, sin(θ/2), cos(θ/2)), so twice
            // atan2(z, w) recovers θ in the range -360 to 360.
            var a = (float)(2 * Math.Atan2(q.z, q.w) * 180 / Math.PI);
            // Folds the result into 0 to 360: -90 gives (-90 % 360 + 360) % 360 = 270, and 360
            // gives 0.
            return (a % 360 + 360) % 360;
        }
    }

    /// <summary>The plane meets a marker, as the physics engine reports it.</summary>
    public void Touch(GameObject marker)
    {
        // SendMessage reaches every component on the plane object, including the Controller. Both
        // enter and stay are sent, so a handler on either message sees the overlap.
        Game.gameObject.SendMessage("OnTriggerEnter2D", marker.GetComponent<Collider2D>());
        Game.gameObject.SendMessage("OnTriggerStay2D", marker.GetComponent<Collider2D>());
    }

    /// <summary>A press on a UI button, which the button answers with `click`, and the next frame.</summary>
    public void Press(GameObject button, Action click)
    {
        // The pointer is placed over the button only for this press and its frame. Clearing it
        // afterwards means later taps do not appear to be over UI.
        Events.pointerOver = button;
        Input.PressMouseButton(0);
        click();
        PlayerLoop.Frame(0.05f);
        Events.pointerOver = null;
    }

    /// <summary>
    /// Sends the exit message for the marker's collider, closing the overlap that Touch opened.
    /// </summary>
    public void Leave(GameObject marker) => Game.gameObject.SendMessage("OnTriggerExit2D", marker.GetComponent<Collider2D>());

    /// <summary>A tap, and the next frame, in which the network system sends what the tap queued.</summary>
    public void Tap()
    {
        // Two frames are run. The tap is handled in the first. If it creates an ObjectMessage
        // entity after the network system's Execute has already run that frame, the second frame
        // sends it.
        Input.PressMouseButton(0);
        PlayerLoop.Frame(0.05f);
        PlayerLoop.Frame(0.05f);
    }
}

public static class TapEmFastExample
{
    /// <summary>
    /// Starts the server stand-in where the scene's ConnectionConfigs points (its room's "gameState"
    /// set to `gameState`) and loads the scene; Start runs on the first frame.
    /// </summary>
    public static TapEmFastScene Build(string gameState = "Running")
    {
        var s = new TapEmFastScene();
        // The builder is registered before the load so that LoadScene can run Fill. A later
        // LoadScene of the same name runs Fill again on this same object, replacing its fields
        // with the new scene's objects.
        SceneManager.RegisterScene(TapEmFastScene.Name, () => Fill(s));
        SceneManager.LoadScene(TapEmFastScene.Name);
        // Must come after LoadScene, because it reads s.Configs, which Fill sets.
        s.Server = Program.StartServer(s.Configs, gameState);
        return s;
    }

    static void Fill(TapEmFastScene s)
    {
        // Tagged MainCamera so that Unity's main-camera lookup finds it.
        var camera = new GameObject("Main Camera") { tag = "MainCamera" };
        s.Camera = camera.AddComponent<Camera>();
        s.Configs = Program.AddNetworkService("ScoreGames", "TapEmFast");

        var canvas = new GameObject("Canvas");
        // Creates a child of the canvas with the given active state. Hidden panels start off and
        // are shown by the game's own code.
        GameObject Panel(string name, bool active)
        {
            var g = new GameObject(name);
            g.transform.SetParent(canvas.transform);
            g.SetActive(active);
            return g;
        }
        s.WaitingRoom = Panel("WaitingRoom", true);
        s.FailPanel = Panel("FailPanel", false);
        s.PauseScreen = Panel("PauseScreen", false);
        s.SoundPanel = Panel("SoundPanel", false);
        var noInternet = Panel("NoInternetPanel", false);
        s.Score = Panel("Score", true).AddComponent<Text>();
        s.Score.text = "0";
        s.Ui = canvas.AddComponent<UiManager>();
        s.Ui.waitingRoomUI = s.WaitingRoom;
        s.Ui.failPanel = s.FailPanel;
        s.Ui.scoreText = s.Score;
        s.Pause = canvas.AddComponent<PauseGame>();
        s.Pause.pauseScreen = s.PauseScreen;
        s.PauseButton = Panel("PauseButton", true);
        // Parented to PauseScreen rather than the canvas, so it disappears and reappears with the
        // pause screen.
        s.ResumeButton = new GameObject("ResumeButton");
        s.ResumeButton.transform.SetParent(s.PauseScreen.transform);
        s.Events = new GameObject("EventSystem").AddComponent<EventSystem>();
        s.SoundMenu = canvas.AddComponent<OpenSoundPanel>();
        s.SoundMenu.Soundpanal = s.SoundPanel;
        var mute = Panel("MuteToggle", true);
        s.MuteToggle = mute.AddComponent<Toggle>();
        s.Mute = mute.AddComponent<audiocontrol>();
        s.Mute.toggle = s.MuteToggle;
        // Copied to a local variable so the listener keeps calling this scene's audiocontrol after
        // a reload refills s.Mute with the next scene's.
        var muteControl = s.Mute;
        // The new toggle value is dropped, so toggleGameSound runs on every change, whether the
        // toggle turns on or off.
        s.MuteToggle.onValueChanged.AddListener(_ => muteControl.toggleGameSound());
        s.Exit = canvas.AddComponent<ExitGame>();
        s.Link = canvas.AddComponent<OpenLink>();
        s.Link.URL = "https://example.com/more-games";

        // The controller gets an empty sound list and the NoInternetPanel, which starts hidden.
        new GameObject("ScoreGamesController").AddComponent<ScoreGamesController>().refs =
            new Refs { sounds = new List<Common.SoundClip>(), noInternetPanel = noInternet };

        s.Centre = new GameObject("Centre");
        var outer = new GameObject("OuterCircle");
        s.OuterCircle = outer.AddComponent<SpriteRenderer>();
        outer.AddComponent<changecolor>().outerCircle = s.OuterCircle;

        // Four markers on the circle, tagged "Turn", held by the holder that each scoring tap turns.
        s.TurnHolder = new GameObject("TurnHolder");
        s.Turns = new List<GameObject>();
        for (int i = 0; i < 4; i++)
        {
            var marker = new GameObject("Turn" + i) { tag = "Turn" };
            // Rotating (2, 0, 0) by 90·i degrees about z places marker i at radius 2: Turn0 at (2,
            // 0), Turn1 at (0, 2), Turn2 at (-2, 0) and Turn3 at (0, -2).
            marker.transform.position = Quaternion.Euler(0, 0, 90 * i) * new Vector3(2, 0, 0);
            marker.AddComponent<BoxCollider2D>();
            // The holder sits at the origin with no rotation, so each world position becomes the
            // same local position. Turning the holder then carries all four markers around
            // together.
            marker.transform.SetParent(s.TurnHolder.transform);
            s.Turns.Add(marker);
        }
        s.TapSound = new GameObject("TapSound").AddComponent<AudioSource>();
        s.FailSound = new GameObject("FailSound").AddComponent<AudioSource>();

        var plane = new GameObject("Plane");
        // The plane starts at Turn1's position, with a PlaneAngle of 90.
        plane.transform.position = new Vector3(0, 2, 0);
        plane.AddComponent<BoxCollider2D>();
        // Plane and Controller share this object, which is why Touch and Leave send their messages
        // to Game.gameObject.
        s.Plane = plane.AddComponent<TapEmFast.Plane>();
        s.Plane.centre = s.Centre;
        s.Game = plane.AddComponent<Controller>();
        s.Game.TurnHolder = s.TurnHolder;
        s.Game.plane = plane;
        s.Game.Turns = s.Turns;
        // A separate, unplaced object given to the Controller. It is not in Turns, so ActiveTurn
        // never returns it.
        s.Game.gamegoalturn = new GameObject("GoalTurn");
        s.CameraColors = new List<Color> { new Color(0.1f, 0.1f, 0.2f), new Color(0.2f, 0.1f, 0.1f), new Color(0.1f, 0.2f, 0.1f) };
        s.Game.colorsfornewlook = s.CameraColors;
        // The Controller receives the camera's GameObject, not its Camera component. Run reads the
        // colour from s.Camera.
        s.Game.mainacameracolor = camera;
        // Tap and fail sounds get separate sources, so Run can check each one's isPlaying on its
        // own.
        s.Game.audioSource = s.TapSound;
        s.Game.audioSource2 = s.FailSound;
        // The sound menu holds the plane, and Run checks plane.activeSelf after each cancel path.
        s.SoundMenu.plane = plane;

        s.Sounds = new GameObject("AudioManager").AddComponent<AudioManager>();
        s.Sounds.mixerGroup = new AudioMixerGroup();
        // Two named sounds, of which only Theme loops. Run later asks for Drums, which is not in
        // this array.
        s.Sounds.sounds = new[]
        {
            new Sound { name = "Tap", clip = new AudioClip() },
            new Sound { name = "Theme", clip = new AudioClip(), loop = true },
        };
    }

    public static void Run()
    {
        // The room's gameState starts as "Waiting", so the waiting room stays up until the script
        // sets it to "Running".
        var s = Build("Waiting");
        // The first frame, in which Start methods run.
        PlayerLoop.Frame(0.1f);
        Console.WriteLine("-- start");
        Console.WriteLine($"waiting room shown: {s.WaitingRoom.activeSelf}, camera colour {s.Camera.backgroundColor}, outer circle {s.OuterCircle.color}");
        // Together with the 0.1 s frame above, this makes 1.2 s spent in the waiting state.
        Program.Frames(1.1f);
        Console.WriteLine($"1.2 s, room \"Waiting\" -> waiting room shown: {s.WaitingRoom.activeSelf}, game running: {s.Ui.isGameRunning}");
        // The change reaches the scene through the network system's event processing on the next
        // frame.
        s.Server.SetRoomVariable(s.Configs.roomName, "gameState", "Running");
        PlayerLoop.Frame(0.1f);
        Console.WriteLine($"room \"Running\" -> waiting room shown: {s.WaitingRoom.activeSelf}, game running: {s.Ui.isGameRunning}");

        Console.WriteLine("-- the plane orbits the centre");
        // Speed is printed as degrees per second, next to the angle change over one second of
        // frames.
        float before = s.PlaneAngle, speed = s.Plane.speed;
        Program.Frames(1f);
        Console.WriteLine($"speed {speed} deg/s: angle {before:F1} -> {s.PlaneAngle:F1} after 1 s");

        Console.WriteLine("-- pause");
        // PauseBtn runs as the button's click inside Press, with the pointer over the button.
        s.Press(s.PauseButton, s.Pause.PauseBtn);
        before = s.PlaneAngle;
        // The angle is read before and after a second of frames taken while paused.
        Program.Frames(1f);
        Console.WriteLine($"paused: time scale {Time.timeScale}, pause screen {s.PauseScreen.activeSelf}, angle {before:F1} -> {s.PlaneAngle:F1}");
        s.Press(s.ResumeButton, s.Pause.ResumeBtn);
        Console.WriteLine($"resumed: time scale {Time.timeScale}, pause screen {s.PauseScreen.activeSelf}; the presses were no miss: fail sound {s.FailSound.isPlaying}, game over {s.Ui.isGameover}");

        Console.WriteLine("-- taps");
        for (int i = 0; i < 2; i++)
        {
            // The marker is captured before the tap, because the printout compares it with
            // whichever marker is active afterwards.
            var marker = s.ActiveTurn;
            // Touch, tap, then leave: the plane overlaps the marker while the tap's frames run,
            // and the overlap is closed before the next pass.
            s.Touch(marker);
            s.Tap();
            s.Leave(marker);
            Console.WriteLine($"tap on {marker.name}: active marker now {s.ActiveTurn.name}, holder at {s.HolderAngle:F0} deg, " +
                              $"speed {s.Plane.speed}, score {s.Score.text}, tap sound {s.TapSound.isPlaying}, sent {Last(s)}");
        }
        // No Touch precedes this tap, and the last overlap was closed by Leave, so the plane is on
        // no marker.
        s.Tap();
        Console.WriteLine($"tap that misses: fail sound {s.FailSound.isPlaying}, speed {s.Plane.speed}, fail panel {s.FailPanel.activeSelf}, sent {Last(s)}");
        // One more second shows whether the fail panel appears some time after the miss.
        Program.Frames(1f);
        Console.WriteLine($"1 s later: fail panel {s.FailPanel.activeSelf}");
        // A tap on a marker after the miss. The printout counts all ScoreGameOver messages and how
        // many carry isGameOver true.
        s.Touch(s.ActiveTurn);
        s.Tap();
        Console.WriteLine($"a later tap: score {s.Score.text}, score messages {s.Scores.Count}, final ones {s.Scores.Count(m => m.over)}");

        Console.WriteLine("-- menus");
        // The plane is hidden first, so the two cancel paths can be compared on whether each shows
        // it again.
        s.Game.plane.SetActive(false);
        s.SoundMenu.buttonCLick();
        Console.WriteLine($"sound panel: {s.SoundPanel.activeSelf}");
        s.SoundMenu.cancelScreen();
        Console.WriteLine($"cancel: sound panel {s.SoundPanel.activeSelf}, plane {s.Game.plane.activeSelf}");
        s.SoundMenu.buttonCLick();
        s.SoundMenu.cancelMainScreen();
        Console.WriteLine($"cancel to main screen: sound panel {s.SoundPanel.activeSelf}, plane {s.Game.plane.activeSelf}");
        // Setting isOn fires onValueChanged, which calls toggleGameSound through the listener
        // added in Fill.
        s.MuteToggle.isOn = true;
        Console.WriteLine($"mute on: audio paused {AudioListener.pause}");
        s.MuteToggle.isOn = false;
        Console.WriteLine($"mute off: audio paused {AudioListener.pause}");
        s.Exit.exitgame();
        s.Link.OpenLinks();
        Console.WriteLine($"exit: quit calls {Application.quitCount}; link opened {Application.lastOpenedURL}");
        // Theme is index 1 in the array Fill sets, and its source is read after Play.
        var theme = s.Sounds.sounds[1];
        s.Sounds.Play("Theme");
        Console.WriteLine($"play Theme: playing {theme.source.isPlaying}, volume {theme.source.volume:F4}, pitch {theme.source.pitch:F4}");
        s.Sounds.Pause("Theme");
        Console.WriteLine($"pause Theme: paused {theme.source.isPaused}");
        // Drums is not among the sounds Fill gave the AudioManager.
        s.Sounds.Play("Drums");
        // The first AudioManager is kept to compare with AudioManager.instance after the reload.
        var first = s.Sounds;
        s.MuteToggle.isOn = true;
        // Runs Fill again on s, so s.Sounds, s.MuteToggle and the other fields now point at the
        // new scene's objects.
        SceneManager.LoadScene(TapEmFastScene.Name);
        PlayerLoop.Frame(0.1f);
        // !s.Sounds uses Unity's destroyed-object check, so it is true once the new AudioManager
        // has destroyed itself.
        Console.WriteLine($"scene loaded again: its AudioManager removed itself: {!s.Sounds}, the first kept: {AudioManager.instance == first}");
        Console.WriteLine($"muted before the load: audio paused {AudioListener.pause}, mute toggle on {s.MuteToggle.isOn}");
        s.MuteToggle.isOn = false;
        Console.WriteLine($"mute off: audio paused {AudioListener.pause}");
        s.Server.Stop();
    }

    /// <summary>
    /// Returns the latest ScoreGameOver message as (score, over), or "nothing" before any was
    /// received; ^1 indexes from the end of the list.
    /// </summary>
    static string Last(TapEmFastScene s) => s.Scores.Count == 0 ? "nothing" : $"ScoreGameOver {s.Scores[^1]}";
}
