/*
 * Builds the Color Cube scene in code (a cube of three boxes with a shared hidden explosion and a
 * child camera, trigger walls ahead, a solid wall, sounds, a menu and a network service) and
 * starts a GameServer at the address in the scene's ConnectionConfigs. It then scripts clicks and
 * physics contacts and prints box colours, trigger flags, sounds, game-over state and the
 * ScoreGameOver requests the server received. Build relies on LoadScene running the registered
 * builder at once, because Fill is what sets the Configs that StartServer reads next.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ColorCube;
using Sfs2X.Requests;
using Sfs2X.Server;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>The Color Cube scene's objects that a player looks at, filled by the scene builder.</summary>
public class ColorCubeScene
{
    public const string Name = "ColorCube";
    /// <summary>
    /// Show calls a box "solid" only when its colour equals this value exactly, and "ghost"
    /// otherwise.
    /// </summary>
    public static readonly Color Reference = new Color(0, 0.7f, 1, 1);
    public static readonly Color Ghost = new Color(1, 1, 1, 0.7f);
    public GameServer Server;
    public ConnectionConfigs Configs;
    public MenuSelect Menu;
    /// <summary>
    /// Fill sets these fields, and each reload of the scene replaces them with new objects.
    /// </summary>
    public GameObject Cube, Explosion, Wall1, Block, Success, Wall2, Block2, SolidWall;
    /// <summary>
    /// Kept in creation order, so index 0, 1 and 2 are the boxes at x -1, 0 and 1.
    /// </summary>
    public List<GameObject> Boxes;
    public Camera Camera;
    public AudioSource ChangeSound, ExplosionSound;

    /// <summary>The ScoreGameOver messages the server received: (score, isGameOver).</summary>
    public List<(float score, bool over)> Scores => Server.Received.OfType<ExtensionRequest>()
        .Where(r => r.ExtCmd == "ScoreGameOver")
        .Select(r => (r.Parameters.GetFloat("score"), r.Parameters.GetBool("isGameOver"))).ToList();

    /// <summary>
    /// Reads the material's "_Color" property, so the value can be compared with Reference.
    /// </summary>
    public static Color ColorOf(GameObject box) => box.GetComponent<Renderer>().material.GetColor("_Color");

    public static bool IsTrigger(GameObject box) => box.GetComponent<BoxCollider>().isTrigger;

    /// <summary>A click at the box's x/y on screen, and the next frame, in which the network system sends.</summary>
    public void Click(GameObject box)
    {
        Input.mousePosition = box.transform.position;
        Input.PressMouseButton(0);
        // Two frames of 0.05 s each, so any request the click causes has gone out before Click
        // returns.
        PlayerLoop.Frame(0.05f);
        PlayerLoop.Frame(0.05f);
    }

    /// <summary>The physics engine reports a box's contact: a trigger one, or a solid collision.</summary>
    public static void Trigger(GameObject box, GameObject other) => box.SendMessage("OnTriggerEnter", other.GetComponent<Collider>());

    /// <summary>
    /// Unlike Trigger, which passes the other object's Collider, this wraps the other object in a
    /// new Collision, which is what the OnCollisionEnter handler is sent.
    /// </summary>
    public static void Collide(GameObject box, GameObject other) => box.SendMessage("OnCollisionEnter", new Collision(other));
}

public static class ColorCubeExample
{
    /// <summary>
    /// Starts the server stand-in where the scene's ConnectionConfigs points (room "gameState"
    /// "Running") and loads the scene; Start runs on the first frame.
    /// </summary>
    public static ColorCubeScene Build()
    {
        var s = new ColorCubeScene();
        // The closure captures s, so every later load of this scene refills the same
        // ColorCubeScene. It must be registered before LoadScene.
        SceneManager.RegisterScene(ColorCubeScene.Name, () => Fill(s));
        SceneManager.LoadScene(ColorCubeScene.Name);
        // This runs after LoadScene because s.Configs stays null until Fill has run. The room
        // variable "gameState" is set to "Running".
        s.Server = Program.StartServer(s.Configs, "Running");
        return s;
    }

    static void Fill(ColorCubeScene s)
    {
        // Zone "ScoreGames", room "ColorCube".
        s.Configs = Program.AddNetworkService("ScoreGames", "ColorCube");

        var canvas = new GameObject("Canvas");
        s.Menu = canvas.AddComponent<MenuSelect>();
        var noInternet = new GameObject("NoInternetPanel");
        noInternet.transform.SetParent(canvas.transform);
        noInternet.SetActive(false);
        // The controller gets an empty sound list, the hidden no-internet panel and the menu as
        // its ColorCubeInterface.
        new GameObject("ScoreGamesController").AddComponent<ScoreGamesController>().refs =
            new Refs { sounds = new List<Common.SoundClip>(), noInternetPanel = noInternet, ColorCubeInterface = s.Menu };
        s.ChangeSound = new GameObject("colorChangeSound").AddComponent<AudioSource>();
        s.ExplosionSound = new GameObject("explosionSound").AddComponent<AudioSource>();

        // The cube: three boxes in a row at x -1, 0, 1 facing the camera, the explosion (hidden) and the camera.
        s.Cube = new GameObject("Cube");
        s.Cube.AddComponent<ColorSwap>();
        // The explosion starts inactive under the cube. Run later prints whether it is shown and
        // what its parent is.
        s.Explosion = Child(s.Cube, "Explosion", Vector3.zero);
        s.Explosion.SetActive(false);
        // The camera sits 10 units in front of the boxes, as a child of the cube. Run prints its
        // parent after each contact.
        var camera = Child(s.Cube, "Main Camera", new Vector3(0, 0, -10));
        camera.tag = "MainCamera";
        s.Camera = camera.AddComponent<Camera>();
        s.Boxes = new List<GameObject>();
        for (int i = 0; i < 3; i++)
        {
            // i - 1 places Box0, Box1 and Box2 at x -1, 0 and 1.
            var box = Child(s.Cube, "Box" + i, new Vector3(i - 1, 0, 0));
            box.tag = "box";
            box.AddComponent<Renderer>();
            box.AddComponent<BoxCollider>();
            // All three boxes share one explosion object.
            box.AddComponent<CubeCollisionDetection>().explosion = s.Explosion;
            s.Boxes.Add(box);
        }

        // The walls ahead: trigger blocks, a "success" gap, and a solid wall.
        s.Wall1 = new GameObject("Wall1");
        // Block at x 0 lines up with Box1, and "success" at x 1 lines up with Box2. Both are
        // triggers at z 10.
        s.Block = Child(s.Wall1, "Block", new Vector3(0, 0, 10), true);
        s.Success = Child(s.Wall1, "success", new Vector3(1, 0, 10), true);
        s.Wall2 = new GameObject("Wall2");
        // A second trigger also named "Block", at z 20.
        s.Block2 = Child(s.Wall2, "Block", new Vector3(0, 0, 20), true);
        s.SolidWall = new GameObject("SolidWall");
        s.SolidWall.transform.position = new Vector3(0, 0, 30);
        // The only collider that is not a trigger. Round two sends a collision with it.
        s.SolidWall.AddComponent<BoxCollider>();
    }

    /// <summary>
    /// Sets the world position before parenting. When triggerBox is set, it adds a BoxCollider with
    /// isTrigger on.
    /// </summary>
    static GameObject Child(GameObject parent, string name, Vector3 position, bool triggerBox = false)
    {
        var g = new GameObject(name);
        g.transform.position = position;
        g.transform.SetParent(parent.transform);
        if (triggerBox) g.AddComponent<BoxCollider>().isTrigger = true;
        return g;
    }

    public static void Run()
    {
        var s = Build();
        // One 0.1 s frame lets Start run, then five more 0.1 s frames pass before any input.
        PlayerLoop.Frame(0.1f);
        Program.Frames(0.5f);
        GameObject box0 = s.Boxes[0], box1 = s.Boxes[1], box2 = s.Boxes[2];
        Console.WriteLine($"-- clicks (boxes start {ColorCubeScene.ColorOf(box0)})");
        s.Click(box0);
        Show(s, "click Box0");
        // Stopping the change sound here means the next Show reports only a sound started by the
        // second click.
        s.ChangeSound.Stop();
        s.Click(box0);
        Show(s, "click Box0 again");
        s.Click(box1);
        Show(s, "click Box1");

        Console.WriteLine("-- contacts");
        // Cleared so the click on Box2 below is the only thing that can restart the change sound.
        s.ChangeSound.Stop();
        // The contacts are delivered straight by SendMessage, with no frame in between, so all
        // four happen in the same step.
        ColorCubeScene.Trigger(box1, s.Success);
        Console.WriteLine($"ghost Box1 meets \"success\": game over {s.Menu.isGameover}");
        ColorCubeScene.Trigger(box0, s.Block);
        Console.WriteLine($"solid Box0 meets a trigger block: game over {s.Menu.isGameover}");
        ColorCubeScene.Trigger(box1, s.Block);
        Console.WriteLine($"ghost Box1 meets a trigger block: explosion sound {s.ExplosionSound.isPlaying}, game over {s.Menu.isGameover}, " +
                          $"explosion shown {s.Explosion.activeInHierarchy} (parent {s.Explosion.transform.parent?.name ?? "none"}), camera parent {s.Camera.transform.parent?.name ?? "none"}");
        ColorCubeScene.Trigger(box2, s.Block2);
        Console.WriteLine("same step, solid Box2 meets another block after game over");
        // Taken before the click so the trigger flag is read from the same component afterwards.
        var collider2 = box2.GetComponent<BoxCollider>();
        s.Click(box2);
        Console.WriteLine($"click Box2 after game over: colorChange {PlayerPrefs.GetInt("colorChange")}, Box2 trigger {collider2.isTrigger}, change sound {s.ChangeSound.isPlaying}");
        // Casting a Unity object to bool gives false once it has been destroyed.
        Console.WriteLine($"next frame: cube there {(bool)s.Cube}, Wall1 there {(bool)s.Wall1}, Wall2 there {(bool)s.Wall2}, explosion shown {s.Explosion.activeInHierarchy}");
        Console.WriteLine("server received: " + string.Join(", ", s.Scores.Select(m => $"ScoreGameOver {m}")));

        Console.WriteLine("-- next round, a solid collision");
        // Reloading runs Fill again, which replaces every scene object in s, while the same server
        // keeps its received list. Scores therefore also lists the first round's messages.
        SceneManager.LoadScene(ColorCubeScene.Name);
        Program.Frames(0.6f);
        ColorCubeScene.Collide(s.Boxes[0], s.SolidWall);
        Console.WriteLine($"solid Box0 hits the solid wall: explosion sound {s.ExplosionSound.isPlaying}, game over {s.Menu.isGameover}, camera parent {s.Camera.transform.parent?.name ?? "none"}");
        Program.Frames(0.1f);
        Console.WriteLine($"next frame: cube there {(bool)s.Cube}, solid wall there {(bool)s.SolidWall}, explosion shown {s.Explosion.activeInHierarchy}");
        Console.WriteLine("server received: " + string.Join(", ", s.Scores.Select(m => $"ScoreGameOver {m}")));
        s.Server.Stop();
    }

    /// <summary>
    /// For each box it prints its name, solid or ghost, and "/trigger" when the collider is a
    /// trigger. It also prints the stored "colorChange" int and whether the change sound is
    /// playing.
    /// </summary>
    static void Show(ColorCubeScene s, string what) =>
        Console.WriteLine($"{what}: colorChange {PlayerPrefs.GetInt("colorChange")}, change sound {s.ChangeSound.isPlaying}, " +
                          string.Join(" ", s.Boxes.Select(b => $"{b.name} {(ColorCubeScene.ColorOf(b) == ColorCubeScene.Reference ? "solid" : "ghost")}{(ColorCubeScene.IsTrigger(b) ? "/trigger" : "")}")));
}
