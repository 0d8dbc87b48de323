/*
 * Builds the car race scene "level1" entirely in code and plays a scripted session through it,
 * printing what a player would see and what the server received. Build registers Fill as the
 * scene's builder, loads the scene, then starts a server from the ConnectionConfigs that Fill
 * created, with the room's "gameState" set to the given value. Fill wires public fields directly
 * and private serialized ones through reflection, and keeps every object it makes on the shared
 * CarRaceScene. Run advances time with Program.Frames, Step and Drive. It acts through
 * Input.acceleration, Hit, OnRoad and the menu methods, and reads results from the scene object
 * and the server's Received list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using car_race;
using Sfs2X.Requests;
using Sfs2X.Server;
using TMPro;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using static System.Console;

/// <summary>The car race scene's objects that a player looks at, filled by the scene builder.</summary>
public class CarRaceScene
{
    /// <summary>
    /// This is used both to register the builder and to reload the scene through ButtonsLevel and
    /// LevelButtons.
    /// </summary>
    public const string Name = "level1";
    public GameServer Server;
    public Sfs2X.Entities.Room Room;
    public ConnectionConfigs Configs;
    public menu Menu;
    public iuManager Ui;
    public carController Car;
    public GameObject Player, CarBody, Shield, Magnet, ShieldIcon, DoubleIcon, Destroyer;
    public GameObject[] ObjectDestroy, Prefabs;
    public Score Score;
    public trackMove Track;
    public carSpawner Cars;
    public Timer Timer;
    public Text ScoreText, TimerText, FinalScore, FinalCoins;
    public GameObject WaitingRoom, MainMenu, GamePlayUI, StartPanel, NoInternet, LoadingPanel, GameOverPanel, ShopPanel, SoundOn, SoundOff;
    public CoinShop CoinShop;
    public MagnetShop MagnetShop;
    public ShieldShop ShieldShop;
    public MagnetBar MagnetBar;
    public ShieldBar ShieldBar;
    public DoubleBar DoubleBar;
    public Image MagnetFill, ShieldFill, DoubleFill;
    public Canvas GameOverCanvas;
    public GameOverCanvas GameOver;
    public PausePanel Pause;
    public StartScript StartMenu;
    public Setting Setting;
    public OnOffSound OnOff;
    public Toggle SoundToggle, WaitingSoundToggle;
    public AudioSource Engine1, Engine2, CrashSound, PowerSound, CoinSound;
    public AudioMixer Mixer;

    /// <summary>The ScoreGameOver messages the server received: (score, isGameOver).</summary>
    public List<(float score, bool over)> Scores => Server.Received.OfType<ExtensionRequest>()
        .Where(r => r.ExtCmd == "ScoreGameOver")
        .Select(r => (r.Parameters.GetFloat("score"), r.Parameters.GetBool("isGameOver"))).ToList();

    /// <summary>A contact the physics engine reports to `at` (none while its collider is off or hidden).</summary>
    public void Hit(GameObject at, GameObject other)
    {
        // A null or disabled collider on `at` makes the call do nothing, so switching a collider
        // off stops later hits on that object. The Collision2D carries only `other`.
        var collider = at.GetComponent<Collider2D>();
        if (collider != null && collider.enabled) at.SendMessage("OnCollisionEnter2D", new Collision2D(other));
    }

    /// <summary>A spawned object with this tag, or one more from the spawners' prefabs ahead of the car.</summary>
    public GameObject OnRoad(string tag) => GameObject.FindGameObjectWithTag(tag) ?? Object.Instantiate(
        Prefabs.First(p => p.tag == tag), Player.transform.position + new Vector3(0, 2, 0), Quaternion.identity);

    /// <summary>
    /// Counts the objects that currently carry the tag; Run uses it to show what the spawners
    /// produced after driving.
    /// </summary>
    public int OnRoadCount(string tag) => GameObject.FindGameObjectsWithTag(tag).Length;

    /// <summary>
    /// Returns NaN when the mixer gives no value under that name, so an unset parameter prints as
    /// NaN rather than 0.
    /// </summary>
    public float MixerValue(string name) => Mixer.GetFloat(name, out var v) ? v : float.NaN;

    /// <summary>
    /// Reads the vertical texture offset of the track's material; Run prints it after driving.
    /// </summary>
    public float Offset => Track.GetComponent<Renderer>().material.mainTextureOffset.y;
}

public static class CarRaceExample
{
    /// <summary>
    /// Starts the server stand-in where the scene's ConnectionConfigs points (its room's "gameState"
    /// set to `gameState`) and loads the scene; Start runs on the first frame.
    /// </summary>
    public static CarRaceScene Build(string gameState = "Running")
    {
        var s = new CarRaceScene();
        // The builder closes over s, so any load that runs it refills this same object, and Run
        // keeps reaching the new scene's parts through s.
        SceneManager.RegisterScene(CarRaceScene.Name, () => Fill(s));
        SceneManager.LoadScene(CarRaceScene.Name);
        // Fill has created Configs during LoadScene, which is why the server can only be started
        // after it; the room comes back through the out parameter.
        s.Server = Program.StartServer(s.Configs, out s.Room, gameState);
        return s;
    }

    /// <summary>
    /// A null parent makes a root object, as for Player, the prefab root and Rock; the tag is set
    /// before the object is activated or deactivated.
    /// </summary>
    static GameObject Child(GameObject parent, string name, bool active = true, string tag = "Untagged")
    {
        var g = new GameObject(name) { tag = tag };
        if (parent != null) g.transform.SetParent(parent.transform);
        g.SetActive(active);
        return g;
    }

    /// <summary>
    /// Creates a named child under parent and returns the new component of type T on it.
    /// </summary>
    static T Add<T>(GameObject parent, string name) where T : Component => Child(parent, name).AddComponent<T>();

    /// <summary>
    /// The names get a zero-based index, so Row(options, "VolumeBar", 12) makes VolumeBar0 to
    /// VolumeBar11, inactive unless active is true.
    /// </summary>
    static GameObject[] Row(GameObject parent, string name, int count, bool active = false) =>
        Enumerable.Range(0, count).Select(i => Child(parent, name + i, active)).ToArray();

    // A private [SerializeField] field, set as the scene file would.
    static void Set(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(target, value);

    static void Fill(CarRaceScene s)
    {
        // Configs is created first so that Build can start the server from it as soon as LoadScene
        // returns.
        s.Configs = Program.AddNetworkService("ScoreGames", "CarRace");
        // One mixer is shared by Setting, OnOffSound and MixerValue, so volume changes made in the
        // options show up in Run's prints.
        s.Mixer = new AudioMixer();

        // First: the car's Start plays its engine sound through AudioManager.Instance.
        var audio = new GameObject("AudioManager");
        // The five sources are in a fixed order, and the indexes 0 to 4 below depend on it.
        var sources = new[] { "EngineSound1", "EngineSound2", "CrashSound", "PowerSound", "CoinSound" }.Select(n => Add<AudioSource>(audio, n)).ToArray();
        var a = audio.AddComponent<AudioManager>();
        // The public and the underscored field are given the same source.
        a.carSound1 = a._carSound1AudioSource = s.Engine1 = sources[0];
        a.carSound2 = a._carSound2AudioSource = s.Engine2 = sources[1];
        a._carCrashAudioSource = s.CrashSound = sources[2];
        a._powerCollectAudioSource = s.PowerSound = sources[3];
        a._coinCollectAudioSource = s.CoinSound = sources[4];

        var canvas = new GameObject("Canvas");
        s.WaitingRoom = Child(canvas, "WaitingRoom");
        a.SoundToggle_waitingroom = s.WaitingSoundToggle = Add<Toggle>(s.WaitingRoom, "SoundToggle");
        Set(a, "Sound_On_waitingroom", Child(s.WaitingRoom, "SoundOn"));
        Set(a, "Sound_Off_waitingroom", Child(s.WaitingRoom, "SoundOff", false));

        s.MainMenu = Child(canvas, "MainMenu");
        s.StartMenu = s.MainMenu.AddComponent<StartScript>();
        // Only index 0 starts active, so Lit(first) prints "#.." at first; index 2 is the options
        // object, which receives Setting and OnOffSound below.
        s.StartMenu.First = new[] { Child(s.MainMenu, "StartMenu"), Child(s.MainMenu, "LevelSelect", false), Child(s.MainMenu, "Options", false) };
        s.StartMenu.Info = Child(s.MainMenu, "Info");
        var options = s.StartMenu.First[2];
        s.Setting = options.AddComponent<Setting>();
        s.Setting.Master = s.Mixer;
        // Twelve bars with the step starting at 10. Run changes the step with one press up, eleven
        // down and one up, and prints bars, buttons and the mixer after each.
        s.Setting.volume = Row(options, "VolumeBar", 12);
        s.Setting.buttons = new[] { Child(options, "VolumeDown"), Child(options, "VolumeUp") };
        s.Setting.volumeint = 10;
        s.OnOff = options.AddComponent<OnOffSound>();
        s.OnOff.audiomixer = s.Mixer;
        s.OnOff.onSFX = Child(options, "SfxOn");
        s.OnOff.offSFX = Child(options, "SfxOff");
        a.SoundToggle = s.SoundToggle = Add<Toggle>(options, "SoundToggle");
        Set(a, "Sound_On", s.SoundOn = Child(options, "SoundOn"));
        Set(a, "Sound_Off", s.SoundOff = Child(options, "SoundOff", false));
        // Both toggles are switched on before their listeners are added, so this assignment
        // reaches neither AudioManager handler.
        s.SoundToggle.isOn = s.WaitingSoundToggle.isOn = true;
        s.SoundToggle.onValueChanged.AddListener(_ => a.SetSoundToggle());
        s.WaitingSoundToggle.onValueChanged.AddListener(_ => a.setSoundToggleFromWaitingRoom());

        s.GamePlayUI = Child(canvas, "GamePlayUI");
        s.StartPanel = Child(s.GamePlayUI, "StartPanel");
        var hud = Child(s.GamePlayUI, "HUD");
        s.ScoreText = Add<Text>(hud, "Score");
        s.TimerText = Add<Text>(hud, "Timer");
        // The timer sits on the same object as its text, with a total of 120 s; near the end, Run
        // drives 110 s and then 10 s more to reach it.
        s.Timer = s.TimerText.gameObject.AddComponent<Timer>();
        s.Timer.timerText = s.TimerText;
        s.Timer.totalTime = 120;
        s.MagnetFill = Add<Image>(hud, "MagnetBar");
        s.ShieldFill = Add<Image>(hud, "ShieldBar");
        s.DoubleFill = Add<Image>(hud, "DoubleBar");
        s.ShieldIcon = Child(hud, "ShieldIcon");
        s.DoubleIcon = Child(hud, "DoubleIcon");
        s.Pause = canvas.AddComponent<PausePanel>();
        // Index 0 is the active HUD, followed by three inactive panels, so Lit(panels) starts as
        // "#...".
        s.Pause.panels = new[] { hud }.Concat(new[] { "PauseMenu", "ExitPanel", "OptionsPanel" }.Select(n => Child(s.GamePlayUI, n, false))).ToArray();
        s.NoInternet = Child(canvas, "NoInternetPanel", false);
        var loading = Child(canvas, "Loading").AddComponent<Loading>();
        // The panel starts hidden; Run prints its activeSelf after a crash and after the timer
        // runs out.
        s.LoadingPanel = loading.panel = Child(loading.gameObject, "LoadingPanel", false);
        loading.messageText = Add<TextMeshProUGUI>(s.LoadingPanel, "Message");
        loading.versionText = Add<TextMeshProUGUI>(s.LoadingPanel, "Version");

        var over = new GameObject("GameOverCanvas");
        s.GameOverCanvas = over.AddComponent<Canvas>();
        s.GameOver = over.AddComponent<GameOverCanvas>();
        s.GameOverPanel = Child(over, "GameOverPanel");
        s.FinalScore = Add<Text>(s.GameOverPanel, "Score");
        s.FinalCoins = Add<Text>(s.GameOverPanel, "Coins");
        s.ShopPanel = Child(over, "ShopPanel", false);
        // The game-over panel starts active and the shop inactive, in that order.
        s.GameOver.GameOver = new[] { s.GameOverPanel, s.ShopPanel };

        // iuManager finds its shops and bars with GetComponent: they share its object.
        var manager = new GameObject("UIManager");
        // Makes one shop under ShopPanel with a price text, nine inactive level markers Level0 to
        // Level8 and a Buy button, and returns the shop object so that the caller can add a coin
        // text to it.
        GameObject Shop(string name, out Text price, out GameObject[] levels, out Button buy)
        {
            var g = Child(s.ShopPanel, name);
            price = Add<Text>(g, "Price");
            levels = Row(g, "Level", 9);
            buy = Add<Button>(g, "Buy");
            return g;
        }
        var c = s.CoinShop = manager.AddComponent<CoinShop>();
        c.buytext = Add<Text>(Shop("CoinShop", out c.upgrandeText, out c.upgranded, out c.offbutton), "Coins");
        var m = s.MagnetShop = manager.AddComponent<MagnetShop>();
        m.cointext = Add<Text>(Shop("MagnetShop", out m.upgrandeText, out m.upgranded, out m.offbutton), "Coins");
        var sh = s.ShieldShop = manager.AddComponent<ShieldShop>();
        Shop("ShieldShop", out sh.upgrandeText, out sh.upgranded, out sh.offbutton);
        // All three shops start with money set to 5.
        c.money = m.money = sh.money = 5;
        // Each bar's private fillImage points at the HUD image whose fillAmount Run prints.
        Set(s.MagnetBar = manager.AddComponent<MagnetBar>(), "fillImage", s.MagnetFill);
        Set(s.ShieldBar = manager.AddComponent<ShieldBar>(), "fillImage", s.ShieldFill);
        Set(s.DoubleBar = manager.AddComponent<DoubleBar>(), "fillImage", s.DoubleFill);
        s.Ui = manager.AddComponent<iuManager>();
        s.Ui.scoreText = s.FinalScore;
        s.Ui.coinstext = s.FinalCoins;
        s.Ui.startGame = s.StartPanel;
        s.Ui.sound = Child(hud, "SoundButton");
        s.Ui.GameoverCanvas = s.GameOverCanvas;

        new GameObject("ScoreGamesController").AddComponent<ScoreGamesController>().refs =
            new Refs { sounds = new List<Common.SoundClip>(), noInternetPanel = s.NoInternet };
        s.Menu = new GameObject("Menu").AddComponent<menu>();
        s.Menu.GamePlayUI = s.GamePlayUI;
        s.Menu.MainMenuUI = s.MainMenu;
        Set(s.Menu, "waitingRoomUI", s.WaitingRoom);
        // The menu receives the same Timer that drives the HUD timer text.
        s.Menu.timerTxtBinder = s.Timer;
        s.Score = new GameObject("Score").AddComponent<Score>();
        s.Score.scoreText = s.ScoreText;

        var track = new GameObject("Track");
        track.AddComponent<Renderer>();
        s.Track = track.AddComponent<trackMove>();
        // Run saves this speed before the crash and prints it again 3.1 s and 20 s later.
        s.Track.speed = 1.5f;
        // Four active markers under the track; the car receives the same array, and Run prints
        // whether the first one is active during and after the magnet.
        s.ObjectDestroy = Row(track, "ObjectDestroy", 4, true);

        // A root object tagged "Player" at (0, -3, 0); OnRoad places new pickups 2 units above it,
        // at y = -1.
        s.Player = Child(null, "Player", true, "Player");
        s.Player.transform.position = new Vector3(0, -3, 0);
        s.Player.AddComponent<BoxCollider2D>();
        s.Player.AddComponent<Animator>();
        s.CarBody = Child(s.Player, "CarBody");
        // The crash collider lives on CarBody, so crashes are sent to CarBody while pickups are
        // sent to Player.
        s.CarBody.AddComponent<DeathCollider>().player = s.CarBody.AddComponent<BoxCollider2D>();
        s.CarBody.AddComponent<carCrash>().caarCrash = s.CrashSound;
        // Shield and MagnetField start inactive under Player; Run hits the Shield object directly
        // later to test its collider.
        s.Shield = Child(s.Player, "Shield", false);
        s.Shield.AddComponent<BoxCollider2D>();
        s.Shield.AddComponent<ShieldCollider>();
        s.Magnet = Child(s.Player, "MagnetField", false);
        s.Magnet.AddComponent<MagnetField>().player = s.Player;
        var car = s.Car = s.Player.AddComponent<carController>();
        // The car's private am field is pointed at the AudioManager built first.
        Set(car, "am", a);
        car.carSpeed = 5;
        car.car = s.CarBody;
        car.shield = s.Shield;
        car.shieldIcon = s.ShieldIcon;
        car.magnet = s.Magnet;
        car.ObjectDestroy = s.ObjectDestroy;
        car.Doublecoins = s.DoubleIcon;
        car.coinsdouble = 1;
        s.Ui.player = s.Player;

        // The spawners' prefabs, under an inactive root.
        var root = Child(null, "Prefabs", false);
        // Names run from 1, so Prefabs("EnemyCar", "Enemy Car", 7) gives EnemyCar1 to EnemyCar7.
        // Each gets its tag and a BoxCollider2D, which the trigger call near the end of Run reads
        // from the tree.
        GameObject[] Prefabs(string name, string tag, int count) => Enumerable.Range(1, count)
            .Select(i => { var g = Child(root, name + i, true, tag); g.AddComponent<BoxCollider2D>(); return g; }).ToArray();
        var cars = Prefabs("EnemyCar", "Enemy Car", 7);
        var coins = Prefabs("Coin", "coin", 4);
        foreach (var coin in coins) coin.AddComponent<Coin>();
        var powerUps = Prefabs("Shield", "shield", 1).Concat(Prefabs("Magnet", "Magnet", 1)).Concat(Prefabs("Double", "Double", 1)).ToArray();
        var tree = Prefabs("Tree", "objectDestroy", 1)[0];
        // That makes 7 cars, 4 coins, 3 power-ups and 1 tree, 15 in all; OnRoad copies the first
        // one whose tag matches.
        s.Prefabs = cars.Concat(coins).Concat(powerUps).Append(tree).ToArray();

        // Every spawner is a child of this one object, and iuManager receives it as offSpawn; Run
        // prints its activeSelf after StartGame.
        var spawn = s.Ui.offSpawn = new GameObject("Spawners");
        spawn.transform.position = new Vector3(0, 6, 0);
        s.Cars = Add<carSpawner>(spawn, "CarSpawner");
        s.Cars.cars = cars;
        // The delays are 2 s for cars, a 1 s interval for coins, 5 s for power-ups and 0.5 s for
        // trees; the left tree spawner receives no settings here.
        s.Cars.delayTimer = 2;
        var coinSpawner = Add<CoinSpaws>(spawn, "CoinSpawner");
        coinSpawner.spawnPrefabs = coins;
        coinSpawner.spawnInterval = 1;
        var powerUpSpawner = Add<PowerUpSpawn>(spawn, "PowerUpSpawner");
        powerUpSpawner.powerUp = powerUps;
        powerUpSpawner.delayTimer = 5;
        Add<TreeSpawnLeft>(spawn, "TreeSpawnLeft");
        var trees = Add<TreeSpawnright>(spawn, "TreeSpawnRight");
        trees.cars = tree;
        trees.delayTimer = 0.5f;

        // Placed at y = -7, below the player at y = -3.
        s.Destroyer = new GameObject("EnemyDestroyer");
        s.Destroyer.transform.position = new Vector3(0, -7, 0);
        s.Destroyer.AddComponent<BoxCollider2D>();
        s.Destroyer.AddComponent<EnemyDestroyer>();
    }

    // Runs frames and prints each level-up (the car spawn delay drops with it).
    static void Drive(CarRaceScene s, float seconds, float step = 0.1f)
    {
        // The small margin absorbs float drift in t, so that with seconds = 1 and step = 0.1 the
        // loop runs ten frames and not eleven.
        for (float t = 0; t < seconds - 0.0001f; t += step)
        {
            int level = s.Score.difficultyLevel;
            float delay = s.Cars.delayTimer;
            PlayerLoop.Frame(step);
            // A level-up is recognised by a drop in the car spawner's delay across one frame; the
            // printed difficulty is the value read before that frame and the one after it.
            if (s.Cars.delayTimer < delay)
                WriteLine($"  level up at {(int)s.Score.scoreLevel}: difficulty {level}->{s.Score.difficultyLevel}, car delay {s.Cars.delayTimer:F1}, speed {s.Car.carSpeed}");
        }
    }

    /// <summary>
    /// Scores is rebuilt from the server's requests on every call; the result is the newest
    /// ScoreGameOver tuple, or "nothing" if none has arrived.
    /// </summary>
    static string Last(CarRaceScene s) => s.Scores.Count == 0 ? "nothing" : $"ScoreGameOver {s.Scores[^1]}";

    static string Shops(CarRaceScene s)
    {
        // Combines a shop's price text with whether its Buy button is enabled.
        string Buy(Text price, Button buy) => price.text + (buy.enabled ? " buy on" : " buy off");
        return $"coin {Buy(s.CoinShop.upgrandeText, s.CoinShop.offbutton)}, magnet {Buy(s.MagnetShop.upgrandeText, s.MagnetShop.offbutton)}, " +
               $"shield {Buy(s.ShieldShop.upgrandeText, s.ShieldShop.offbutton)}, coins {CoinsScript.AllCoins}";
    }

    /// <summary>
    /// Prints "#" for each active object and "." for each inactive one, so three objects with only
    /// the first active print "#..".
    /// </summary>
    static string Lit(IEnumerable<GameObject> row) => string.Concat(row.Select(g => g.activeSelf ? "#" : "."));

    /// <summary>
    /// The pulled coin starts 1 unit right of the player and 4 units above it, sqrt(1 + 16) ≈ 4.12
    /// away, which is the starting distance printed in the magnet line.
    /// </summary>
    static string Away(CarRaceScene s, GameObject g) => Vector3.Distance(g.transform.position, s.Player.transform.position).ToString("F2");

    static void Step() => PlayerLoop.Frame(0.1f);

    static string X(CarRaceScene s) => s.Player.transform.position.x.ToString("F2");

    public static void Run()
    {
        // A fixed seed for UnityEngine.Random, so the random draws, and with them the printed
        // spawns, repeat from run to run.
        UnityEngine.Random.InitState(3);
        // Preset saved coins and high score; after game over Run prints both keys again to
        // compare.
        PlayerPrefs.SetInt("coin", 20);
        PlayerPrefs.SetInt("Highscore", 50);
        // The room starts in "Waiting" so that the scene opens before the game is running.
        var s = Build("Waiting");
        // Reads the client's own copy of the room's gameState.
        string State() => Contexts.sharedInstance.scoreGames.roomEntity.gameState.value;
        WriteLine("-- the room is not running yet");
        Program.Frames(1);
        WriteLine($"1 s in, room \"{State()}\": waiting room {s.WaitingRoom.activeSelf}, main menu {s.MainMenu.activeSelf}, gameplay UI {s.GamePlayUI.activeSelf}");

        WriteLine("-- the main menu while waiting (StartScript)");
        var first = s.StartMenu.First;
        s.StartMenu.SelectLevel();
        WriteLine($"select level: menus {Lit(first)}, info {s.StartMenu.Info.activeSelf}");
        Program.Frames(1.5f);
        s.StartMenu.Back();
        s.StartMenu.QuitGame();
        WriteLine($"1.5 s: info {s.StartMenu.Info.activeSelf}; back: menus {Lit(first)}; quit: Application.Quit calls {Application.quitCount}");

        WriteLine("-- sound and settings (main menu options)");
        s.StartMenu.Option();
        Step();
        var set = s.Setting;
        string Volume() => $"step {set.volumeint}, bars {Lit(set.volume)}, buttons -/+ {Lit(set.buttons)}, mixer Master {s.MixerValue("Master")}";
        WriteLine($"options {first[2].activeSelf}: {Volume()}");
        set.Increase();
        Step();
        WriteLine($"+: {Volume()}");
        for (int i = 0; i < 11; i++)
        {
            set.Decrease();
            Step();
        }
        WriteLine($"- x11: {Volume()}");
        set.Increase();
        Step();
        WriteLine($"+: {Volume()}");
        string Sound() => $"listener volume {AudioListener.volume}, prefs audio {PlayerPrefs.GetInt("audio")} sfx {PlayerPrefs.GetInt("sfx")}, " +
                          $"effect volume {s.CoinSound.volume}, icons on/off {Lit(new[] { s.SoundOn, s.SoundOff })}, mixer SFX {s.MixerValue("SFX")}";
        // Changing isOn fires the listener added in Fill, which calls AudioManager.SetSoundToggle;
        // a frame runs before the print.
        s.SoundToggle.isOn = false;
        Step();
        WriteLine($"sound off: {Sound()}");
        s.SoundToggle.isOn = true;
        Step();
        WriteLine($"sound on: {Sound()}");
        // This one calls setSoundToggleFromWaitingRoom through its listener, and the volume is
        // printed without a frame in between.
        s.WaitingSoundToggle.isOn = false;
        WriteLine($"waiting-room toggle off: listener volume {AudioListener.volume}");
        // This reloads level1 so the print after it shows which sound settings the fresh scene
        // picks up from PlayerPrefs and the mixer.
        s.Ui.ButtonsLevel(CarRaceScene.Name);
        Program.Frames(0.6f);
        s.StartMenu.Option();
        Step();
        WriteLine($"level1 loaded again, options: prefs master {PlayerPrefs.GetFloat("master")} sfx {PlayerPrefs.GetInt("sfx")}, " +
                  $"mixer Master {s.MixerValue("Master")} SFX {s.MixerValue("SFX")}, SFX icons on/off {Lit(new[] { s.OnOff.onSFX, s.OnOff.offSFX })}");
        s.StartMenu.Back();

        WriteLine("-- the server sets the room \"Running\"");
        // The server changes the room variable, and the following Step gives the client a frame to
        // react before the print.
        s.Server.SetRoomVariable(s.Configs.roomName, "gameState", "Running");
        Step();
        WriteLine($"room \"{State()}\": waiting room {s.WaitingRoom.activeSelf}, gameplay UI {s.GamePlayUI.activeSelf}, timer {s.TimerText.text}");
        Program.Frames(1);
        string ticked = s.TimerText.text;
        // The same value is sent again; timer readings from before and after show how the running
        // timer reacts to a repeated "Running".
        s.Server.SetRoomVariable(s.Configs.roomName, "gameState", "Running");
        Program.Frames(1);
        WriteLine($"1 s later: timer {ticked}; \"Running\" again, 1 s later: timer {s.TimerText.text}");
        WriteLine("-- Play loads level1 in the running room");
        s.Ui.play();
        Program.Frames(0.5f);
        WriteLine($"0.5 s in: gameplay UI {s.GamePlayUI.activeSelf}");
        Step();
        WriteLine($"0.6 s: gameplay UI {s.GamePlayUI.activeSelf}, main menu {s.MainMenu.activeSelf}, waiting room {s.WaitingRoom.activeSelf}, timer {s.TimerText.text}");
        Program.Frames(1);
        WriteLine($"1 s later: timer {s.TimerText.text}");

        WriteLine("-- driving");
        s.Ui.StartGame();
        // Full right tilt for 1 s, full left for 1 s, then a slight left for 9.2 s, 11.2 s in
        // total, as the print states.
        Input.acceleration = new Vector3(1, 0, 0);
        Drive(s, 1);
        WriteLine($"start: start panel {s.StartPanel.activeSelf}, spawners on {s.Ui.offSpawn.activeSelf}; tilt right 1 s: car x {X(s)}");
        Input.acceleration = new Vector3(-1, 0, 0);
        Drive(s, 1);
        WriteLine($"tilt left 1 s: car x {X(s)}; track offset {s.Offset:F2}");
        Input.acceleration = new Vector3(-0.2f, 0, 0);
        Drive(s, 9.2f);
        var spawned = new[] { "Enemy Car", "coin", "shield", "Magnet", "Double", "objectDestroy" }.Select(t => t + " " + s.OnRoadCount(t));
        WriteLine($"11.2 s: car x {X(s)}, score {s.ScoreText.text}, spawned: {string.Join(", ", spawned)}");
        // Zero tilt, so that the car is not steered during the pickups that follow.
        Input.acceleration = default;

        WriteLine("-- pickups");
        s.Hit(s.Player, s.OnRoad("coin"));
        Drive(s, 0.1f);
        WriteLine($"coin: coins {CoinsScript.Coins}, score {s.ScoreText.text}, coin sound {s.CoinSound.isPlaying}, server got {Last(s)}");
        s.Hit(s.Player, s.OnRoad("shield"));
        WriteLine($"shield: on {s.Car.shieldPowerUp}, car body {s.CarBody.activeSelf}, icon {s.ShieldIcon.activeSelf}, power sound {s.PowerSound.isPlaying}");
        // 5 s and then 5.1 s more, about 10.1 s after the shield pickup, when the second print
        // reads the shield state and the bar's time.
        Drive(s, 5);
        WriteLine($"5 s: shield bar {s.ShieldFill.fillAmount:F2}");
        Drive(s, 5.1f);
        WriteLine($"10 s: shield on {s.Car.shieldPowerUp}, car body {s.CarBody.activeSelf}, bar time back to {s.ShieldBar.time}");
        var pulled = s.OnRoad("coin");
        // The coin is moved into place before the magnet pickup so that its distance to the car
        // can be measured 0.5 s later.
        pulled.transform.position = s.Player.transform.position + new Vector3(1, 4, 0);
        s.Hit(s.Player, s.OnRoad("Magnet"));
        Drive(s, 0.5f);
        WriteLine($"magnet 0.5 s: ObjectDestroy {s.ObjectDestroy[0].activeSelf}, a coin pulled from 4.12 to {Away(s, pulled)} (Coin.AttractAll, MagnetField), bar {s.MagnetFill.fillAmount:F2}");
        // 0.5 s plus 9.6 s gives the 10.1 s after the magnet pickup at which its state is printed.
        Drive(s, 9.6f);
        WriteLine($"10 s: magnet on {s.Car.magnetPowerUp}, ObjectDestroy {s.ObjectDestroy[0].activeSelf}, bar time back to {s.MagnetBar.time}");
        // The Double pickup comes first, then two coins a frame apart, so that both coins arrive
        // while it is active.
        s.Hit(s.Player, s.OnRoad("Double"));
        s.Hit(s.Player, s.OnRoad("coin"));
        Drive(s, 0.1f);
        s.Hit(s.Player, s.OnRoad("coin"));
        Drive(s, 0.1f);
        WriteLine($"double coins: icon {s.DoubleIcon.activeSelf}, x{s.Car.coinsdouble}; two coins: coins {CoinsScript.Coins}, server got {Last(s)}");
        Drive(s, 10);
        WriteLine($"10 s: x{s.Car.coinsdouble}, difficulty {s.Score.difficultyLevel}, bar time back to {s.DoubleBar.time}");

        WriteLine("-- level up");
        // Thirty seconds of driving, during which Drive prints every level-up it detects.
        Drive(s, 30);
        WriteLine($"score {s.ScoreText.text}");

        WriteLine("-- crash and game over");
        // The speed is saved before the crash to compare with the later readings.
        float speed = s.Track.speed;
        s.Hit(s.CarBody, s.OnRoad("Enemy Car"));
        Step();
        WriteLine($"enemy car: crash sound {s.CrashSound.isPlaying}, player collider {s.CarBody.GetComponent<BoxCollider2D>().enabled}, loading {s.LoadingPanel.activeSelf}, " +
                  $"server got {Last(s)}; score {s.FinalScore.text}, coins {s.FinalCoins.text}; PlayerPrefs coin {PlayerPrefs.GetInt("coin")}, Highscore {PlayerPrefs.GetInt("Highscore")}");
        s.Hit(s.CarBody, s.OnRoad("Enemy Car"));
        s.Menu.GameComplete();
        // With the Step after the crash this makes 2.5 s, then 0.6 s more gives 3.1 s and 17 s
        // more about 20 s, the times in the prints below.
        Program.Frames(2.4f);
        WriteLine($"another car, GameComplete again: final scores {s.Scores.Count(m => m.over)}; 2.5 s: game over canvas {s.GameOverCanvas.enabled}, timer {s.TimerText.text}");
        Program.Frames(0.6f);
        WriteLine($"3.1 s: game over canvas {s.GameOverCanvas.enabled}; track speed {speed} -> {s.Track.speed:F2}");
        Program.Frames(17);
        WriteLine($"20 s: track speed {s.Track.speed:F2}");

        WriteLine("-- shops");
        s.GameOver.ShopMenu();
        Step();
        WriteLine($"shop {s.ShopPanel.activeSelf}: {Shops(s)}");
        s.CoinShop.DoubleUp();
        Step();
        WriteLine($"buy double coins: levels {Lit(s.CoinShop.upgranded)}, {s.Car.doubleCoinsDuration} s; {Shops(s)}");
        s.MagnetShop.upgrandeMagnet();
        Step();
        WriteLine($"buy magnet: levels {Lit(s.MagnetShop.upgranded)}, {s.Car.MagnetDuration} s; {Shops(s)}");
        s.GameOver.BackButton();
        WriteLine($"back: game over panel {s.GameOverPanel.activeSelf}, shop {s.ShopPanel.activeSelf}");

        WriteLine("-- pause and menus (the next round)");
        // The next round begins by reloading level1, which refills s through the builder
        // registered in Build.
        s.Ui.ButtonsLevel(CarRaceScene.Name);
        Program.Frames(0.6f);
        s.Ui.StartGame();
        Drive(s, 1);
        WriteLine($"level1 again: timer {s.TimerText.text}, bar times shield {s.ShieldBar.time} magnet {s.MagnetBar.time} double {s.DoubleBar.time}");
        var panels = s.Pause.panels;
        s.Pause.PauseButton();
        // The timer text is read right after pausing and again after 2 s of frames, to show
        // whether it moved while paused.
        string timer = s.TimerText.text;
        Program.Frames(2);
        WriteLine($"pause: panels {Lit(panels)}, time scale {Time.timeScale}, engine paused {s.Engine1.isPaused}; timer {timer} -> {s.TimerText.text} after 2 s");
        s.Pause.OptionMenu();
        string options = Lit(panels);
        s.Pause.BackBTN();
        s.Pause.ExitPanell();
        WriteLine($"options: panels {options}; back, exit: panels {Lit(panels)}");
        s.Pause.NoResumeButton();
        WriteLine($"no, resume: panels {Lit(panels)}, time scale {Time.timeScale}, engine playing {s.Engine1.isPlaying}");
        s.Ui.Pause();
        WriteLine($"HUD pause: time scale {Time.timeScale}, engine paused {s.Engine1.isPaused}");
        s.Pause.NoResumeButton();
        s.Pause.ExitButton();
        WriteLine($"resume, exit: Application.Quit calls {Application.quitCount}");
        s.Pause.PauseButton();
        s.Pause.ReplayLevel();
        // The time scale is read right after ReplayLevel and again after one frame, showing both
        // values.
        float scale = Time.timeScale;
        Step();
        WriteLine($"replay from the pause menu: time scale {scale}, after its first frame {Time.timeScale}");
        s.Pause.LevelButtons(CarRaceScene.Name);
        Program.Frames(0.6f);
        WriteLine($"level button: level1 again, timer {s.TimerText.text}");
        s.Ui.StartGame();

        WriteLine("-- clean-up colliders");
        // One object of each tag, found or newly copied, plus an untagged Rock with no collider,
        // all sent to the destroyer. `!g` is true for objects that have been destroyed, so the
        // print lists only the removed tags.
        var byTag = new[] { "Enemy Car", "coin", "Double", "Magnet", "shield", "objectDestroy" }.Select(s.OnRoad).ToList();
        var rock = Child(null, "Rock");
        foreach (var g in byTag.Append(rock)) s.Hit(s.Destroyer, g);
        Step();
        var tree = s.OnRoad("objectDestroy");
        // The tree is also delivered as a trigger, with its own collider as the argument, rather
        // than as a collision.
        s.Destroyer.SendMessage("OnTriggerEnter2D", tree.GetComponent<Collider2D>());
        Step();
        WriteLine($"enemy destroyer: removed {string.Join(", ", byTag.Where(g => !g).Select(g => g.tag))}; rock kept {(bool)rock}; tree by trigger removed {!tree}");
        s.Hit(s.Player, s.OnRoad("shield"));
        var enemy = s.OnRoad("Enemy Car");
        var coin = s.OnRoad("coin");
        // With a shield picked up, the same enemy hits both CarBody and Shield, and a coin hits
        // Shield, before one frame resolves them.
        s.Hit(s.CarBody, enemy);
        s.Hit(s.Shield, enemy);
        s.Hit(s.Shield, coin);
        Step();
        WriteLine($"shield collider: enemy car removed {!enemy}, coin kept {(bool)coin}, game over {s.Ui.gameOver}");
        s.Hit(s.Player, coin);
        Step();
        WriteLine($"this round's first coin: coins {CoinsScript.Coins}, server got {Last(s)}");

        WriteLine("-- the round timer runs out");
        // 110 s in half-second steps and then 10 s more; together they cover the 120 s totalTime
        // set on the timer in Fill.
        Drive(s, 110, 0.5f);
        WriteLine($"timer {s.TimerText.text}: game over {s.Ui.gameOver}");
        Drive(s, 10, 0.5f);
        Step();
        WriteLine($"timer {s.TimerText.text}: game over {s.Ui.gameOver}, loading {s.LoadingPanel.activeSelf}, final scores in both rounds {s.Scores.Count(m => m.over)} " +
                  $"(last {Last(s)}), PlayerPrefs coin {PlayerPrefs.GetInt("coin")}, Highscore {PlayerPrefs.GetInt("Highscore")}");
        // 3 s more, then the shop is opened again so its prices and coins show after the second
        // round.
        Program.Frames(3);
        s.GameOver.ShopMenu();
        WriteLine($"3 s later: game over canvas {s.GameOverCanvas.enabled}; shop again: {Shops(s)}");

        WriteLine("-- quit to lobby");
        s.Menu.GameQuit();
        Program.Frames(0.2f);
        // Counts the LeaveRoomRequest messages that arrived after GameQuit and the users still
        // listed in the room.
        WriteLine($"server got {s.Server.Received.OfType<LeaveRoomRequest>().Count()} LeaveRoomRequest; users in the room: {s.Room.UserList.Count}");
        s.Server.Stop();
    }
}
