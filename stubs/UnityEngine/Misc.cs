// Stand-in for the Unity engine's services (UnityEngine.Time, Screen, Input, Debug, Application,
// AsyncOperation, PlayerPrefs, Resources, Handheld, WWWForm) and its attributes, on the
// simulated clock and the host's registered scenes and resources.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>One frame is a fixed step of unscaled time; scaled time moves by it times timeScale.</summary>
    public static class Time
    {
        internal static double timeDouble, real;
        static float scale = 1;
        public static float time => (float)timeDouble;
        public static float deltaTime => Engine.FrameTime * scale;
        public static float unscaledDeltaTime => Engine.FrameTime;
        public static float realtimeSinceStartup => (float)real;
        public static float timeScale { get => scale; set => scale = Math.Max(0, value); }
        internal static void Reset() { timeDouble = 0; real = 0; scale = 1; }
        internal static void Advance() { real += Engine.FrameTime; timeDouble += Engine.FrameTime * (double)scale; }
    }

    public static class Screen
    {
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
    }

    public enum KeyCode { None = 0, Escape = 27 }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public TouchPhase phase;
    }

    /// <summary>What the host set for this frame: touches, the mouse and the keys that went down.</summary>
    public static class Input
    {
        internal static Touch[] frameTouches = new Touch[0];
        internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static Vector3 mouse;
        internal static bool mouseHeld;
        public static Touch[] touches => frameTouches;
        public static int touchCount => frameTouches.Length;
        public static Vector3 mousePosition => mouse;
        /// <summary>
        /// Only button 0 can read as held; any other button always gives false here, unlike Unity,
        /// which also reports the other mouse buttons.
        /// </summary>
        public static bool GetMouseButton(int button) => button == 0 && mouseHeld;
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
        internal static void Clear() { frameTouches = new Touch[0]; keysDown.Clear(); mouse = Vector3.zero; mouseHeld = false; }
    }

    /// <summary>Each call prints one line, and the engine keeps it for the tests.</summary>
    public static class Debug
    {
        static void Write(string kind, object message)
        {
            string line = kind + message;
            Engine.Log.Add(line);
            Console.WriteLine(line);
        }
        public static void Log(object message) => Write("", message);
        public static void LogWarning(object message) => Write("Warning: ", message);
        public static void LogError(object message) => Write("Error: ", message);
    }

    public static class Application
    {
        /// <summary>
        /// This is fixed at false, as in a built player; Unity gives true when the game runs in its
        /// editor.
        /// </summary>
        public static bool isEditor => false;
        public static int loadedLevel => Engine.loadedLevel;
        public static string loadedLevelName => Engine.SceneName(Engine.loadedLevel);
        public static void LoadLevel(string name)
        {
            int i = Engine.SceneIndex(name);
            if (i < 0) Debug.LogError($"Level '{name}' couldn't be loaded because it has not been added to the build settings.");
            else Engine.RequestLoad(i);
        }
        public static void LoadLevel(int index)
        {
            if (Engine.SceneName(index) == null) Debug.LogError($"Level {index} couldn't be loaded: no such level.");
            else Engine.RequestLoad(index);
        }
        public static AsyncOperation LoadLevelAsync(string name)
        {
            int i = Engine.SceneIndex(name);
            if (i < 0) { Debug.LogError($"Level '{name}' couldn't be loaded because it has not been added to the build settings."); return null; }
            var op = new AsyncOperation { scene = i };
            Engine.asyncOps.Add(op);
            return op;
        }
        /// <summary>
        /// This only logs the address, where Unity opens it.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("Application.OpenURL: " + url);
        /// <summary>
        /// This only logs and raises the flag that makes Engine.RunFrames stop, where Unity closes
        /// the player.
        /// </summary>
        public static void Quit() { Debug.Log("Application.Quit"); Engine.QuitRequested = true; }
    }

    public class AsyncOperation : YieldInstruction
    {
        internal int scene;
        public bool allowSceneActivation = true;
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }

    /// <summary>Kept in memory and written to a plain file: KEY, TAB, int|float|string, TAB, VALUE.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, (string type, string value)> prefs = new Dictionary<string, (string, string)>();
        static string path;
        static bool dirty;
        static readonly CultureInfo inv = CultureInfo.InvariantCulture;

        internal static void Open(string file)
        {
            path = file;
            prefs.Clear();
            dirty = false;
            if (path == null || !File.Exists(path)) return;
            foreach (var line in File.ReadAllLines(path))
            {
                var parts = line.Split('\t');
                if (parts.Length == 3) prefs[parts[0]] = (parts[1], parts[2]);
            }
        }
        internal static void SaveIfDirty() { if (dirty) Save(); }
        public static void Save()
        {
            dirty = false;
            if (path != null) File.WriteAllLines(path, prefs.Select(p => p.Key + "\t" + p.Value.type + "\t" + p.Value.value));
        }
        /// <summary>The saved prefs, one line a key, as the host's prefs command prints them.</summary>
        public static IEnumerable<string> Lines => prefs.OrderBy(p => p.Key, StringComparer.Ordinal).Select(p => p.Key + "\t" + p.Value.type + "\t" + p.Value.value);

        static void Set(string key, string type, string value) { prefs[key] = (type, value); dirty = true; }
        public static bool HasKey(string key) => prefs.ContainsKey(key);
        public static void DeleteAll() { prefs.Clear(); dirty = true; }
        public static void SetInt(string key, int value) => Set(key, "int", value.ToString(inv));
        public static void SetFloat(string key, float value) => Set(key, "float", value.ToString("R", inv));
        public static void SetString(string key, string value) => Set(key, "string", value ?? "");
        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) =>
            prefs.TryGetValue(key, out var v) && v.type == "int" && int.TryParse(v.value, NumberStyles.Integer, inv, out int i) ? i : defaultValue;
        public static float GetFloat(string key) => GetFloat(key, 0);
        public static float GetFloat(string key, float defaultValue) =>
            prefs.TryGetValue(key, out var v) && v.type == "float" && float.TryParse(v.value, NumberStyles.Float, inv, out float f) ? f : defaultValue;
        public static string GetString(string key) => GetString(key, "");
        public static string GetString(string key, string defaultValue) =>
            prefs.TryGetValue(key, out var v) && v.type == "string" ? v.value : defaultValue;
    }

    /// <summary>What the host registered for a path, else a blank placeholder of the asked type.</summary>
    public static class Resources
    {
        public static Object Load(string path) => Load(path, typeof(GameObject));
        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
        public static Object Load(string path, Type systemTypeInstance)
        {
            Type type = systemTypeInstance ?? typeof(GameObject);
            Object found = Engine.Resource(path, type);
            if (found is GameObject go && typeof(Component).IsAssignableFrom(type)) return go.GetComponents<Component>().FirstOrDefault(type.IsInstanceOfType);
            if (found is Component c && type == typeof(GameObject)) return c.gameObject;
            return found;
        }
    }

    public static class Handheld
    {
        /// <summary>
        /// This only logs, where Unity vibrates the device.
        /// </summary>
        public static void Vibrate() => Debug.Log("Handheld.Vibrate");
    }

    public sealed class WWWForm
    {
        public readonly Dictionary<string, string> fields = new Dictionary<string, string>();
        public readonly Dictionary<string, (byte[] data, string file)> files = new Dictionary<string, (byte[], string)>();
        public void AddField(string fieldName, string value) => fields[fieldName] = value;
        public void AddBinaryData(string fieldName, byte[] contents, string fileName) => files[fieldName] = (contents, fileName);
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public readonly Type type;
        public RequireComponent(Type requiredComponent) { type = requiredComponent; }
    }
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute { }

    public class UnityException : Exception
    {
        public UnityException(string message) : base(message) { }
    }
}
