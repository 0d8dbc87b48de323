// Plain stand-in for the Unity engine: Input, Screen, Application, PlayerPrefs, Debug, Resources, scenes, ScriptableObject and attributes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Input
    {
        static readonly HashSet<int> pressed = new HashSet<int>();

        public static Vector3 mousePosition { get; set; }
        public static Vector3 acceleration { get; set; }
        public static bool GetMouseButtonDown(int button) => pressed.Contains(button);
        public static void PressMouseButton(int button) => pressed.Add(button);
        // No keyboard or joystick here: the host drives the car by tilt (acceleration).
        public static float GetAxis(string axisName) => 0;

        internal static void EndFrame() => pressed.Clear();

        internal static void Reset()
        {
            pressed.Clear();
            mousePosition = acceleration = default;
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1080 by 1920 unless a caller sets it, unlike Unity, where width and height are
        /// read-only and report the real screen.
        /// </summary>
        public static int width { get; set; } = 1080;
        public static int height { get; set; } = 1920;
    }

    public static class Application
    {
        public static int targetFrameRate { get; set; } = -1;
        public static int quitCount { get; internal set; }
        public static string lastOpenedURL { get; internal set; }
        /// <summary>
        /// Only counts the call, unlike Unity, where Quit closes the running player.
        /// </summary>
        public static void Quit() => quitCount++;
        /// <summary>
        /// Only records the URL, unlike Unity, which opens it in the system's browser.
        /// </summary>
        public static void OpenURL(string url) => lastOpenedURL = url;

        internal static void Reset()
        {
            targetFrameRate = -1;
            quitCount = 0;
            lastOpenedURL = null;
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Preferences live only in this dictionary for the life of the process, and Save does
        /// nothing, unlike Unity, which keeps them on disk between runs.
        /// </summary>
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        static T Get<T>(string key, T defaultValue) => values.TryGetValue(key, out var v) && v is T t ? t : defaultValue;

        public static void SetInt(string key, int value) => values[key] = value;
        public static int GetInt(string key) => Get(key, 0);
        public static int GetInt(string key, int defaultValue) => Get(key, defaultValue);
        public static void SetFloat(string key, float value) => values[key] = value;
        public static float GetFloat(string key) => Get(key, 0f);
        public static float GetFloat(string key, float defaultValue) => Get(key, defaultValue);
        public static void SetString(string key, string value) => values[key] = value;
        public static string GetString(string key, string defaultValue) => Get(key, defaultValue);
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void DeleteAll() => values.Clear();
        public static void Save() { }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Out.WriteLine(message);
        public static void LogWarning(object message) => Console.Out.WriteLine("[Warning] " + message);
        public static void LogError(object message) => Console.Out.WriteLine("[Error] " + message);
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        /// <summary>
        /// Assets come only from Register, unlike Unity, which loads them from the project's
        /// Resources folders.
        /// </summary>
        public static T Load<T>(string path) where T : Object => assets.TryGetValue(path, out var a) ? a as T : null;
        public static void Register(string path, Object asset) => assets[path] = asset;
        internal static void Reset() => assets.Clear();
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            var o = (T)Activator.CreateInstance(typeof(T), true);
            PlayerLoop.Call(o, "Awake");
            PlayerLoop.Call(o, "OnEnable");
            return o;
        }
    }

    public sealed class SerializeField : Attribute { }

    public sealed class HideInInspector : Attribute { }

    public sealed class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public sealed class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }

    public sealed class CreateAssetMenuAttribute : Attribute { }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }

        public static bool operator ==(Scene a, Scene b) => a.name == b.name;
        public static bool operator !=(Scene a, Scene b) => a.name != b.name;
        public override bool Equals(object other) => other is Scene s && s.name == name;
        public override int GetHashCode() => name?.GetHashCode() ?? 0;
    }

    public static class SceneManager
    {
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static string active = "";

        public static void RegisterScene(string name, Action build) => builders[name] = build;
        public static Scene GetActiveScene() => new Scene { name = active };
        public static Scene GetSceneByName(string name) => name == active ? GetActiveScene() : default;

        // Destroys the scene's objects at once, then builds the new one; Awake/OnEnable of what the
        // builder makes run when it returns, as Unity loads a whole scene before Awake.
        public static void LoadScene(string sceneName)
        {
            foreach (var g in PlayerLoop.objects.Where(g => g.transform.parentT is null && !g.keep).ToArray())
                PlayerLoop.DestroyNow(g);
            active = sceneName;
            if (!builders.TryGetValue(sceneName, out var build))
            {
                Debug.LogError("Scene '" + sceneName + "' is not registered");
                return;
            }
            PlayerLoop.building++;
            try { build(); }
            finally { if (--PlayerLoop.building == 0) PlayerLoop.RunDeferred(); }
        }

        internal static void Reset()
        {
            builders.Clear();
            active = "";
        }
    }
}
