/*
 * Builds the Ludo table in code and drives it through a scripted session. The build makes four
 * seats, a seat-view prefab, named sounds and character sprites, configs, a controller, loading
 * and toast panels and a colour toggle, and starts a GameServer from inside the scene builder. Run
 * then seats users through user variables, sends extension responses, clicks back to lobby, drops
 * connections, raises flags on the ludo context, runs a turn countdown, flips the colour toggle,
 * checks Token rules, and repeats the countdown offline. LudoScene turns sounds, timer text,
 * lights, seats and requests into strings, while state passes through Contexts.sharedInstance, the
 * GameData statics and the server's Received list.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using static System.Console;
using static LudoScene;
using Common;
using Ludo;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using Sfs2X.Server;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Color = UnityEngine.Color;
using LudoColor = Ludo.Data.Color;

/// <summary>What a player looks at on the Ludo table, and the server stand-in the builder started.</summary>
public class LudoScene
{
    /// <summary>
    /// Room names both the room the server creates and the room the network service joins.
    /// SeatViewPath is the Resources key the prefab is registered under, and the asset a viewer
    /// entity asks for.
    /// </summary>
    public const string Room = "LudoRoom", SeatViewPath = "Ludo/SeatView";
    public GameServer server;
    public LudoController controller;
    public List<LudoPlayerViewHolder> seats;
    public Refs refs;
    public Configs configs;
    public Loading loading;
    public Toast toast;
    public InputManager input;
    public Toggle greenToggle;
    public GameObject gamePlay;

    /// <summary>The sound that started since the last look, as " (Name)".</summary>
    public string Heard()
    {
        // Returns "" when no effect is playing.
        var fx = refs.soundEffectAudioSource;
        if (!fx.isPlaying) return "";
        // Stopping the sound keeps the next call from reporting it again.
        fx.Stop();
        return " (" + fx.clip.name + ")";
    }

    /// <summary>Starts a seat's turn countdown and lets it run out: each number shown, with the sound heard.</summary>
    public string Countdown(LudoPlayerViewHolder seat)
    {
        // Clears any earlier sound so the first reading shows only what StartProgress started.
        Heard();
        seat.StartProgress();
        var seen = seat.textTimer.text + Heard();
        // Forty 0.5 s frames give 20 s of game time. A value is appended only when the timer text
        // changes, so each number shown appears once.
        for (int i = 0; i < 40; i++)
        {
            var last = seat.textTimer.text;
            PlayerLoop.Frame(0.5f);
            if (seat.textTimer.text != last) seen += " " + seat.textTimer.text + Heard();
        }
        return seen;
    }

    /// <summary>A seat's timeout lights: # lit in the highlight colour, o normal.</summary>
    public string Lights(LudoPlayerViewHolder seat) =>
        string.Concat(seat.timeoutIndicatorView.indicators.Select(l => l.color == configs.timeoutIndicatorHighlight ? "#" : "o"));

    /// <summary>
    /// Needs an existing connection, so it is read only after the first frames have run.
    /// </summary>
    public string MyName => Contexts.sharedInstance.network.connection.value.MySelf.Name;

    /// <summary>A seat as seen: name, shown or not (alpha), the first token's sprite.</summary>
    public static string Seen(LudoPlayerViewHolder s) =>
        $"{s.userName.text ?? "-"}, alpha {s.GetComponent<CanvasGroup>().alpha}, token {s.tokenViews[0].GetComponent<Image>().sprite?.name ?? "-"}";

    /// <summary>
    /// Lists variable names and values for SetUserVariables. Request types not listed fall back to
    /// ToString.
    /// </summary>
    public static string Req(IRequest r) => r switch
    {
        LoginRequest l => $"Login(zone {l.Zone})",
        JoinRoomRequest j => $"JoinRoom({j.RoomName})",
        SetUserVariablesRequest v => "SetUserVariables(" + string.Join(", ", v.Variables.Select(x => x.Name + "=" + x.Value)) + ")",
        LeaveRoomRequest => "LeaveRoom",
        _ => r.ToString()
    };
}

public static class LudoExample
{
    /// <summary>Starts the server stand-in where the scene's ConnectionConfigs points and loads the scene.</summary>
    public static LudoScene Build()
    {
        // Unlike the Color Cube build, the server starts inside BuildObjects, so each load of
        // "Ludo" starts its own server.
        var s = new LudoScene();
        SceneManager.RegisterScene("Ludo", () => BuildObjects(s));
        SceneManager.LoadScene("Ludo");
        return s;
    }

    /// <summary>
    /// A null parent leaves the object at the root. The active flag is applied at creation.
    /// </summary>
    static GameObject Child(string name, Transform parent, bool active = true)
    {
        var g = new GameObject(name);
        if (parent != null) g.transform.SetParent(parent);
        g.SetActive(active);
        return g;
    }

    static TextMeshProUGUI Tmp(string name, Transform parent) => Add<TextMeshProUGUI>(name, parent);

    static T Add<T>(string name, Transform parent) where T : Component => Child(name, parent).AddComponent<T>();

    /// <summary>
    /// Only the name is set, which is what Seen prints for a token.
    /// </summary>
    static Sprite Sprite(string name) => new Sprite { name = name };

    static void BuildObjects(LudoScene s)
    {
        // Zone "Games", room Room.
        s.server = Program.StartServer(Program.AddNetworkService("Games", Room));

        var audio = Child("Audio", null);
        var characters = ScriptableObject.CreateInstance<LudoCharacterData>();
        characters.characters = new List<LudoCharacterData.Character>();
        // One character per name and colour value, with its idle sprite named "name-colour", for
        // example "Boy-Yellow".
        foreach (var who in new[] { "Boy", "Girl" })
            foreach (LudoColor c in Enum.GetValues(typeof(LudoColor)))
                characters.characters.Add(new LudoCharacterData.Character { characterName = who, color = c, idle = Sprite(who + "-" + c) });
        // One clip per SoundType, named after the type, so Heard prints the type's name.
        s.refs = new Refs
        {
            sounds = Enum.GetValues(typeof(SoundType)).Cast<SoundType>()
                .Select(t => new SoundClip { type = t, clip = new AudioClip { name = t.ToString() } }).ToList(),
            musicAudioSource = Add<AudioSource>("Music", audio.transform),
            soundEffectAudioSource = Add<AudioSource>("Effects", audio.transform),
            noInternetPanel = Child("NoInternetPanel", null, false),
            ludoCharacterData = characters
        };

        // Normal is white and highlight is red. Lights compares each light against the highlight
        // colour.
        s.configs = ScriptableObject.CreateInstance<Configs>();
        (s.configs.timeoutIndicatorNormal, s.configs.timeoutIndicatorHighlight) = (new Color(1, 1, 1), new Color(1, 0, 0));

        var canvas = Child("Canvas", null);
        var table = Child("Seats", canvas.transform).transform;
        // Four seats, Seat0 to Seat3, under Canvas/Seats. The list index is the seat number used
        // throughout Run.
        s.seats = Enumerable.Range(0, 4).Select(i => Seat("Seat" + i, table)).ToList();
        // A fifth seat, built the same way under an inactive "Prefabs" object, registered as the
        // seat-view prefab.
        Resources.Register(SeatViewPath, Seat("SeatView", Child("Prefabs", null, false).transform).gameObject);
        s.gamePlay = Child("GamePlay", null);

        s.controller = Add<LudoController>("LudoController", null);
        (s.controller.slots, s.controller.refs, s.controller.configs) = (s.seats, s.refs, s.configs);
        s.controller.potAmount = Tmp("PotAmount", canvas.transform);
        s.input = Add<InputManager>("InputManager", null);
        Add<ColorSelector>("ColorSelector", null);
        Add<EmojiManager>("EmojiManager", null).emojis = new List<Sprite> { Sprite("smile"), Sprite("laugh"), Sprite("angry") };

        s.loading = Add<Loading>("Loading", canvas.transform);
        s.loading.panel = Child("Panel", s.loading.transform);
        s.loading.messageText = Tmp("Message", s.loading.panel.transform);
        s.loading.messageText.text = "Joining the table...";
        s.loading.versionText = Tmp("Version", s.loading.panel.transform);
        s.toast = Add<Toast>("Toast", canvas.transform);
        // The toast panel starts inactive. Run reads whether an error turned it on.
        s.toast.panel = Child("Panel", s.toast.transform, false);
        s.toast.messageText = Tmp("Message", s.toast.panel.transform);
        s.toast.errorColor = new Color(1, 0, 0);

        s.greenToggle = Add<Toggle>("GreenToggle", canvas.transform);
        s.greenToggle.gameObject.AddComponent<CharacterColorToggle>().characterColor = LudoColor.Green;
    }

    /// <summary>One seat with its children, as the scene (and the seat-view prefab) holds it.</summary>
    static LudoPlayerViewHolder Seat(string name, Transform parent)
    {
        var go = Child(name, parent);
        var t = go.transform;
        // Alpha starts at 0. Seen prints the alpha to show whether the seat is displayed.
        go.AddComponent<CanvasGroup>().alpha = 0;
        var seat = go.AddComponent<LudoPlayerViewHolder>();
        seat.userName = Tmp("UserName", t);
        (seat.playerChips, seat.textTimer) = (Tmp("Chips", t), Tmp("Timer", t));
        (seat.playerOverlay, seat.playerLeftIndicator, seat.playerBackground) = (Child("Overlay", t), Child("PlayerLeft", t), Child("Background", t));
        // The turn highlight starts off. Run reads it after StartProgress, ResetGame, GameOver and
        // StopProgress.
        seat.turnHighlightIndicator = Child("TurnHighlight", t, false);
        seat.messagePopup = Add<Image>("MessagePopup", t).gameObject;
        seat.messagePopup.SetActive(false);
        seat.profilePicImage = Add<NetworkRawImage>("ProfilePic", t);
        seat.diceView = Add<DiceView>("Dice", t);
        seat.timeoutIndicatorView = Add<TimeoutIndicatorView>("Timeouts", t);
        // Three lights, which Lights turns into a three-character string.
        seat.timeoutIndicatorView.indicators = Enumerable.Range(0, 3)
            .Select(i => Add<Image>("Light" + i, seat.timeoutIndicatorView.transform)).ToList();
        seat.tokenViews = Enumerable.Range(0, 4).Select(i =>
        {
            var token = Child("Token" + i, t);
            // Token i starts at x = i. Run moves token 1 away and checks where ResetGame puts it.
            token.transform.position = new Vector3(i, 0, 0);
            var view = token.AddComponent<TokenView>();
            view.canvasGroup = token.AddComponent<CanvasGroup>();
            view.animator = token.AddComponent<TokenAnimator>();
            token.AddComponent<Image>();
            return view;
        }).ToList();
        return seat;
    }

    /// <summary>
    /// Takes alternating key and value arguments: an int value is stored with PutInt, and any other
    /// value is cast to string and stored with PutUtfString. For example, Obj("id", 2, "position",
    /// 30) gives two ints. An odd number of arguments or a value of another type throws.
    /// </summary>
    public static ISFSObject Obj(params object[] kv)
    {
        var o = SFSObject.NewInstance();
        for (int i = 0; i < kv.Length; i += 2)
            if (kv[i + 1] is int n) o.PutInt((string)kv[i], n); else o.PutUtfString((string)kv[i], (string)kv[i + 1]);
        return o;
    }

    public static void Run()
    {
        // Set before Build so the colour is already chosen when the room is joined.
        GameData.SelectedColor = LudoColor.Yellow;
        var s = Build();
        var ludo = Contexts.sharedInstance.ludo;
        // Local helpers: Send pushes an extension response into Room, and Got formats the requests
        // received from index from onward.
        void Send(string cmd, ISFSObject data) => s.server.SendExtensionResponse(Room, cmd, data);
        string Got(int from) => string.Join(", ", s.server.Received.Skip(from).Select(Req));
        WriteLine("== The table starts");
        WriteLine($"Loading shows: {s.loading.panel.activeSelf} \"{s.loading.messageText.text}\"");
        // Half a second of frames to connect, log in and join the room.
        Program.Frames(0.5f);
        var sfs = Contexts.sharedInstance.network.connection.value;
        WriteLine($"configs set: {ludo.hasConfigs}, pot text linked: {ludo.potAmount.value == s.controller.potAmount}, seats: {ludo.ludoSlots.value.Count}");
        WriteLine($"connected: {sfs.IsConnected}, in room {sfs.LastJoinedRoom?.Name}; server received: {Got(0)}");

        WriteLine("== Room joined (see SetUserVariables above)");
        WriteLine($"Loading shows: {s.loading.panel.activeSelf}; colour chosen: {GameData.SelectedColor}");

        WriteLine("== Players are seated");
        // The third entry is the local user. It has no character, so it is not added again and
        // only its slot variable is set.
        foreach (var (who, character, slot) in new[] { ("Alice", "Girl", 3), ("Bob", "Boy", 0), (s.MyName, null, 1) })
        {
            if (character != null)
            {
                s.server.AddUser(Room, who);
                s.server.SetUserVariable(who, "characterName", character);
            }
            s.server.SetUserVariable(who, "slot", slot);
            WriteLine($"server: {who} in room, slot {slot}");
        }
        Program.Frames(0.3f);
        for (int i = 0; i < 4; i++) WriteLine($"seat {i}: {Seen(s.seats[i])}");

        WriteLine("== Server messages");
        // Five messages in a row, including a user_leaved for a name that was never seated, before
        // any frame runs.
        Send("chips", Obj("chips", 500));
        Send("notification", Obj("text", "Alice rolled a six"));
        Send("user_leaved", Obj("username", "Bob"));
        Send("user_leaved", Obj("username", "Zed"));
        Send("send_emoji", Obj("username", "Alice", "emoji", 1));
        Program.Frames(0.1f);
        // First throws if no network entity carries an IntVar.
        var chips = Contexts.sharedInstance.network.GetEntities().First(e => e.hasIntVar).intVar;
        WriteLine($"chips -> network IntVar {chips.name} = {chips.value}");
        WriteLine("notification -> ludo Notification " + ludo.GetEntities().First(e => e.hasNotification).notification.value);
        WriteLine($"user_leaved Bob -> Bob is a player: {ludo.GetEntityWithPlayerId("Bob").isPlayer}; Zed (unknown) ignored");
        for (int i = 0; i < 4; i++) WriteLine($"seat {i}: {Seen(s.seats[i])}, left indicator {s.seats[i].playerLeftIndicator.activeSelf}");
        // The popup is read right after the frame and again 2.1 s later.
        var popup = s.seats[2].messagePopup;
        var shown = $"{popup.activeSelf}, {popup.GetComponent<Image>().sprite.name}";
        Program.Frames(2.1f);
        WriteLine($"send_emoji Alice -> seat 2 popup shows {shown}; 2 s later {popup.activeSelf}");
        Send("error", Obj("message", "Not your turn"));
        Program.Frames(0.1f);
        shown = $"{s.toast.panel.activeSelf} \"{s.toast.messageText.text}\"";
        Program.Frames(3f);
        WriteLine($"error -> toast shows {shown}; 3 s later {s.toast.panel.activeSelf}");
        var back = Obj("message", "Table closed");
        back.PutBool("back_to_lobby", true);
        // The count is taken before the send, so Got(sent) lists only requests caused by this
        // error.
        int sent = s.server.Received.Count;
        Send("error", back);
        var clock = Stopwatch.StartNew();
        // Polls until the server receives something or 5 s of wall-clock time pass. Each pass runs
        // a 0.05 s frame and sleeps 20 ms of real time.
        while (s.server.Received.Count == sent && clock.Elapsed.TotalSeconds < 5)
        {
            PlayerLoop.Frame(0.05f);
            Thread.Sleep(20);
        }
        WriteLine($"error with back_to_lobby -> toast \"{s.toast.messageText.text}\"; {clock.Elapsed.TotalSeconds:0.0} s later server received: {Got(sent)} (none for the plain error)");

        WriteLine("== Back to lobby");
        sent = s.server.Received.Count;
        // Calls the click handler directly, then counts the ButtonClick entities still on the ludo
        // context.
        s.input.OnBackToLobbyClick();
        Program.Frames(0.2f);
        WriteLine($"heard:{s.Heard()}; click entities left: {ludo.GetEntities().Count(e => e.hasButtonClick)}; server received: {Got(sent)}");

        WriteLine("== Connection trouble");
        // The no-internet panel is read after one frame with connections dropped, then again one
        // frame after they resume.
        s.server.DropConnections();
        PlayerLoop.Frame(0.1f);
        shown = $"{s.refs.noInternetPanel.activeSelf}";
        s.server.ResumeConnections();
        PlayerLoop.Frame(0.1f);
        WriteLine($"no-internet panel shows on retry: {shown}, on resume: {s.refs.noInternetPanel.activeSelf}");

        WriteLine("== Seat events");
        // Seat 0 is used as "my" seat for the events below.
        var me = s.seats[0];
        var token = me.tokenViews[1].transform;
        token.position = new Vector3(5, 5, 0);
        me.StartProgress();
        // A flag entity on the ludo context, which one frame then processes.
        ludo.CreateEntity().isResetGame = true;
        PlayerLoop.Frame(0.1f);
        WriteLine($"ResetGame -> my token 1 back at x {token.position.x}, turn highlight: {me.turnHighlightIndicator.activeSelf}");
        s.seats[2].StartProgress();
        ludo.CreateEntity().isGameOver = true;
        Program.Frames(2f);
        WriteLine($"GameOver -> Alice's turn highlight: {s.seats[2].turnHighlightIndicator.activeSelf}, timer stays {s.seats[2].textTimer.text}");
        // Replacing the name, picture and timeout count (2) on this player's entity shows up on
        // seat 2 after one frame.
        var alice = ludo.GetEntityWithPlayerId("Alice");
        alice.ReplacePlayerName("Alice the Bold");
        alice.ReplacePlayerProfilePic("https://pics.example/alice.png");
        alice.ReplaceTimeouts(2);
        PlayerLoop.Frame(0.1f);
        WriteLine($"seat 2 shows \"{s.seats[2].userName.text}\", picture {s.seats[2].profilePicImage.ImageUrl}, timeouts {s.Lights(s.seats[2])}");
        WriteLine("my turn: " + s.Countdown(me));
        me.StopProgress();
        WriteLine($"StopProgress -> turn highlight: {me.turnHighlightIndicator.activeSelf}");

        WriteLine("== Views");
        // An entity with an id, a name and the Asset SeatViewPath. After one frame its view is
        // cast to a LudoPlayerViewHolder and printed with its parent.
        var viewer = ludo.CreateEntity();
        viewer.AddPlayerId("Watcher");
        viewer.AddPlayerName("Watcher");
        viewer.AddAsset(SeatViewPath);
        PlayerLoop.Frame(0.1f);
        var view = (LudoPlayerViewHolder)viewer.view.value;
        WriteLine($"Asset {SeatViewPath} -> {view.name} under {view.transform.parent.name}, showing \"{view.userName.text}\"");

        WriteLine("== Character colour");
        // The selected colour and any sound are read after each toggle change.
        s.greenToggle.isOn = true;
        shown = $"{GameData.SelectedColor}{s.Heard()}";
        s.greenToggle.isOn = false;
        WriteLine($"green toggle on -> selected {shown}; off -> {GameData.SelectedColor}{s.Heard()}");

        WriteLine("== Token rules (Token.cs)");
        var data = Obj("id", 2, "position", 30, "prevPosition", 26);
        var plain = Token.FromSfsObject(data);
        // hintData is added to the same object after the first parse, so plain has no hint and
        // hinted does.
        data.PutSFSObject("hintData", Obj("position", 34, "prevPosition", 30, "killTokenId", 3, "killPlayerId", "Bob"));
        var hinted = Token.FromSfsObject(data);
        WriteLine($"FromSfsObject: {plain}, hint {plain.hintData?.ToString() ?? "none"}; with hintData: {hinted.hintData}");
        // The positions include the ends of the track values tested, 0, 51 and 52.
        WriteLine("safe: " + string.Join(", ", new[] { 0, 1, 9, 13, 14, 22, 51, 52 }.Select(p => $"{p} {new Token { position = p }.IsSafePosition()}")));
        var clone = (Token)hinted.Clone();
        // Compares the clone by value and checks whether it holds the same hintData reference.
        WriteLine($"slot 2, position 30 -> global {plain.GetGlobalPosition(2)}; clone equals: {clone.EqualsValues(hinted)}, shares hintData: {clone.hintData == hinted.hintData}");

        WriteLine("== (offline) The seat countdown is hidden");
        // Stopping the server and resetting the player loop and Contexts leaves nothing from the
        // online run. Build then starts a new server, since BuildObjects always does.
        s.server.Stop();
        PlayerLoop.Reset();
        Contexts.sharedInstance = new Contexts();
        GameData.Offline = true;
        var off = Build();
        PlayerLoop.Frame(0.1f);
        var seat0 = off.seats[0];
        WriteLine($"offline countdown: \"{off.Countdown(seat0)}\", timer shows {seat0.textTimer.gameObject.activeSelf}, timeouts show {seat0.timeoutIndicatorView.gameObject.activeSelf}");
        off.server.Stop();
        // Reset so later code starts online again.
        GameData.Offline = false;
    }
}
