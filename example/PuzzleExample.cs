/*
 * Builds the puzzle scene in code (one Managers object with four components and a canvas with
 * three panels) and fills each panel's private Text fields by reflection. It then exercises
 * AudioManager's sound setting, GameManager's best score and game count, the panels' texts and a
 * set of extension methods. It prints raised events and stored PlayerPrefs values. The event
 * handlers are static subscriptions, so they stay attached for the rest of the run.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using puzzle;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>What a player looks at in the puzzle scene.</summary>
public class PuzzleScene
{
    public LevelManager levelManager;
    public UIManager uiManager;
    public GamePlayPanel gamePlay;
    public MorePanel more;
    public GameOverPanel gameOver;
    public Text gamePlayScore, gamePlayBest, gameOverScore, gameOverBest;
}

public static class PuzzleExample
{
    /// <summary>Registers and loads the scene "puzzle": managers, the gameplay panel (shown) and the
    /// More and game over panels (hidden).</summary>
    public static PuzzleScene Build()
    {
        var s = new PuzzleScene();
        // The closure captures s, so its fields are set when LoadScene runs the builder.
        SceneManager.RegisterScene("puzzle", () =>
        {
            var managers = new GameObject("Managers");
            managers.AddComponent<GameManager>();
            managers.AddComponent<AudioManager>();
            s.levelManager = managers.AddComponent<LevelManager>();
            s.uiManager = managers.AddComponent<UIManager>();

            var canvas = new GameObject("Canvas");
            // The gameplay panel starts active, and the More and game over panels start inactive.
            s.gamePlay = Panel<GamePlayPanel>(canvas, "GamePlayPanel", true);
            s.gamePlayScore = Field(s.gamePlay, "_scoreTxt");
            s.gamePlayBest = Field(s.gamePlay, "_bestTxt");
            s.more = Panel<MorePanel>(canvas, "MorePanel", false);
            s.gameOver = Panel<GameOverPanel>(canvas, "GameOverPanel", false);
            s.gameOverScore = Field(s.gameOver, "_scoreTxt");
            s.gameOverBest = Field(s.gameOver, "_bestTxt");
            // UIManager is given the More panel that OnClickMore is checked against later.
            s.uiManager.MorePanel = s.more;
        });
        SceneManager.LoadScene("puzzle");
        return s;
    }

    /// <summary>
    /// Sets the active state before adding T.
    /// </summary>
    static T Panel<T>(GameObject canvas, string name, bool active) where T : ShowHidable
    {
        var g = new GameObject(name);
        g.transform.SetParent(canvas.transform);
        g.SetActive(active);
        return g.AddComponent<T>();
    }

    // Sets a [SerializeField] Text of a panel to a new child text, as the scene file would.
    static Text Field(ShowHidable panel, string field)
    {
        // The child is named after the field without its leading underscore, so "_scoreTxt"
        // becomes "scoreTxt".
        var g = new GameObject(field.TrimStart('_'));
        g.transform.SetParent(panel.transform);
        var text = g.AddComponent<Text>();
        // Looks up a non-public instance field on the panel's runtime type. If GetField finds
        // none, it returns null and SetValue then throws.
        panel.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(panel, text);
        return text;
    }

    /// <summary>
    /// Prints "(none)" when the key was never stored.
    /// </summary>
    static string Pref(string key) => PlayerPrefs.HasKey(key) ? PlayerPrefs.GetInt(key).ToString() : "(none)";

    public static void Run()
    {
        var s = Build();
        PlayerLoop.Frame(0.1f);

        Console.WriteLine("== Sound setting");
        AudioManager.SoundStateChanged += on => Console.WriteLine("  SoundStateChanged(" + on + ")");
        // Read before anything has been stored.
        Console.WriteLine($"nothing stored: sound {(AudioManager.IsSoundEnable ? "on" : "off")}");
        Console.WriteLine("turn it off:");
        AudioManager.IsSoundEnable = false;
        Console.WriteLine($"  stored IsSoundEnable = {Pref("IsSoundEnable")}, sound {(AudioManager.IsSoundEnable ? "on" : "off")}");
        Console.WriteLine("turn it off again (nothing raised):");
        // Setting the same value again. The heading printed above states that no event is raised.
        AudioManager.IsSoundEnable = false;
        Console.WriteLine("turn it on:");
        AudioManager.IsSoundEnable = true;

        Console.WriteLine("== Best score and game count");
        GameManager.TopScoreChanged += best => Console.WriteLine("  TopScoreChanged(" + best + ")");
        // Each score is written to BEST_SCORE and the game count goes up once, so TOTAL_GAME_COUNT
        // rises by four over 120, 80, 120 and 150.
        foreach (var score in new[] { 120, 80, 120, 150 })
        {
            Console.WriteLine($"a round ends with {score}:");
            GameManager.BEST_SCORE = score;
            GameManager.TOTAL_GAME_COUNT++;
        }
        Console.WriteLine($"stored BEST_SCORE = {Pref("BEST_SCORE")}, TOTAL_GAME_COUNT = {Pref("TOTAL_GAME_COUNT")}");

        Console.WriteLine("== Panels");
        // Set on the LevelManager, and the gameplay texts are read after one frame.
        s.levelManager.Score = 40; // the gameplay's score
        PlayerLoop.Frame(0.1f);
        Console.WriteLine($"gameplay panel: score {s.gamePlayScore.text}, best {s.gamePlayBest.text}");
        s.levelManager.Score = 160;
        // The best score is raised to match the new score before the next frame.
        GameManager.BEST_SCORE = 160;
        PlayerLoop.Frame(0.1f);
        Console.WriteLine($"gameplay panel: score {s.gamePlayScore.text}, best {s.gamePlayBest.text}");
        Console.WriteLine($"More panel {(s.more.gameObject.activeSelf ? "open" : "closed")}; tap More:");
        s.gamePlay.OnClickMore();
        Console.WriteLine($"More panel {(s.more.gameObject.activeSelf ? "open" : "closed")}");
        s.gameOver.Show();
        Console.WriteLine($"game over panel {(s.gameOver.gameObject.activeSelf ? "shown" : "hidden")}: best {s.gameOverBest.text}, score {s.gameOverScore.text}");

        Console.WriteLine("== Extensions");
        Console.WriteLine("red WithAlpha(0.5): " + new Color(1, 0, 0).WithAlpha(0.5f));
        // 8 is cast to Layer to test a value with no named member.
        Console.WriteLine($"GetMask: UI {Layer.UI.GetMask()}, Default {Layer.Default.GetMask()}, unknown layer 8 {((Layer)8).GetMask()}");
        var items = new[] { "red", "green", "blue" };
        // The pick is random, so this line can differ between runs.
        Console.WriteLine("GetRandom of red, green, blue: " + items.GetRandom());
        var seen = new List<string>();
        items.ForEach(item => seen.Add(item));
        items.ForEach((i, item) => seen.Add(i + ":" + item));
        // The casts choose which ForEach overload receives null.
        items.ForEach((Action<string>)null);
        items.ForEach((Action<int, string>)null);
        Console.WriteLine("ForEach, ForEach with index (null actions skipped): " + string.Join(" ", seen));
        Console.WriteLine($"[1,2,3] Contains [3,1]: {new[] { 1, 2, 3 }.Contains(new[] { 3, 1 })}, Contains [4]: {new[] { 1, 2, 3 }.Contains(new[] { 4 })}");
        Console.WriteLine($"HasSameElementsSameNumber: [1,1,2] vs [1,2,1] {new[] { 1, 1, 2 }.HasSameElementsSameNumber(new[] { 1, 2, 1 })}, [1,1] vs [1] {new[] { 1, 1 }.HasSameElementsSameNumber(new[] { 1 })}");
    }
}
