// Engine stand-in: Unity's time, screen, application, logging, input, PlayerPrefs and Resources.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        /// <summary>
        /// Equals time in this stub; in Unity it is the time at which the latest FixedUpdate
        /// started.
        /// </summary>
        public static float fixedTime { get { return time; } }
        public static float deltaTime { get { return Engine.FrameTime; } }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 480 by 800 in this stub, while Unity reports the size of the real screen or
        /// window.
        /// </summary>
        public static int width { get { return 480; } }
        public static int height { get { return 800; } }
        public static ScreenOrientation orientation { get; set; }
        public static int sleepTimeout { get; set; }
    }

    public static class Application
    {
        public static bool isEditor { get { return false; } }
        public static void LoadLevel(string name) { Engine.LoadLevel(name); }
        public static void LoadLevel(int index) { Engine.LoadLevel(index); }
        /// <summary>
        /// Only prints the URL here, where Unity hands it to the system to open.
        /// </summary>
        public static void OpenURL(string url) { Engine.Print("open url: " + url); }
        public static void Quit() { PlayerPrefs.Save(); Engine.Quit = true; Engine.Print("quit"); }
    }

    public static class Debug
    {
        /// <summary>
        /// Log writes nothing unless UNITY_LOG is "1", unlike Unity, which always records the
        /// message.
        /// </summary>
        public static TextWriter Output = Environment.GetEnvironmentVariable("UNITY_LOG") == "1" ? Console.Error : TextWriter.Null;
        public static void Log(object message) { Output.WriteLine(message); }
        public static void LogError(object message) { Console.Error.WriteLine("error: " + message); }
        public static void LogException(Exception e) { Console.Error.WriteLine("exception: " + e); }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position { get; internal set; }
        public Vector2 deltaPosition { get; internal set; }
        public float deltaTime { get { return Engine.FrameTime; } }
        public TouchPhase phase { get; internal set; }
    }

    public static class Input
    {
        static readonly Queue<Action> pending = new Queue<Action>();
        static readonly List<Touch> touches = new List<Touch>();
        static bool escape;

        internal static void Reset() { pending.Clear(); touches.Clear(); escape = false; }
        public static bool Idle { get { return pending.Count == 0; } }

        /// <summary>A tap at screen pixels with a top-left origin: it begins in one frame and ends in the next.</summary>
        public static void Tap(float x, float y)
        {
            var p = new Vector2(x, Screen.height - y);
            pending.Enqueue(() => touches.Add(new Touch { position = p, phase = TouchPhase.Began }));
            pending.Enqueue(() => touches.Add(new Touch { position = p, phase = TouchPhase.Ended }));
        }
        public static void PressEscape() { pending.Enqueue(() => escape = true); }

        internal static void BeginFrame() { if (pending.Count > 0) pending.Dequeue()(); }
        internal static void EndFrame() { touches.Clear(); escape = false; }

        public static int touchCount { get { return touches.Count; } }
        public static Touch GetTouch(int index) { return touches[index]; }
        /// <summary>
        /// Only Escape can ever read as down in this stub; Unity tracks every key.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) { return key == KeyCode.Escape && escape; }
    }

    public class TouchScreenKeyboard
    {
        public string text { get; set; }
        public bool active { get; set; }
        public static TouchScreenKeyboard Open(string text)
        {
            var keyboard = new TouchScreenKeyboard { text = text, active = true };
            Engine.Print("keyboard open: " + text);
            // Typed text arrives through Engine.TextInput here instead of from an on-screen
            // keyboard as in Unity.
            Engine.TextInput = typed => { keyboard.text = typed; keyboard.active = false; };
            return keyboard;
        }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;
        public static string FilePath
        {
            get { return Environment.GetEnvironmentVariable("PLAYER_PREFS") ?? "PlayerPrefs.txt"; }
        }

        internal static void Load()
        {
            values = new Dictionary<string, string>();
            if (!File.Exists(FilePath)) return;
            foreach (var line in File.ReadAllLines(FilePath))
            {
                int tab = line.IndexOf('\t');
                if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1).Replace("\\n", "\n");
            }
        }
        static Dictionary<string, string> Values { get { if (values == null) Load(); return values; } }

        public static void Save()
        {
            File.WriteAllLines(FilePath, Values.Select(kv => kv.Key + "\t" + kv.Value.Replace("\n", "\\n")));
        }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void SetInt(string key, int value) { Values[key] = value.ToString(); }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue)
        {
            return Values.TryGetValue(key, out var v) && int.TryParse(v, out int i) ? i : defaultValue;
        }
        public static void SetString(string key, string value) { Values[key] = value; }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue)
        {
            return Values.TryGetValue(key, out var v) ? v : defaultValue;
        }
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
        public TextAsset(string text) { this.text = text; }
    }

    public static class Resources
    {
        static Dictionary<string, string> files;
        public static string Folder
        {
            get
            {
                var dir = AppContext.BaseDirectory;
                while (dir != null && !Directory.Exists(Path.Combine(dir, "Resources"))) dir = Path.GetDirectoryName(dir);
                return dir == null ? null : Path.Combine(dir, "Resources");
            }
        }

        static string Find(string path)
        {
            if (files == null)
            {
                files = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                string root = Folder;
                if (root != null)
                    foreach (var f in Directory.EnumerateFiles(root, "*", SearchOption.AllDirectories))
                    {
                        var rel = Path.GetRelativePath(root, f).Replace('\\', '/');
                        files[rel.Substring(0, rel.Length - Path.GetExtension(rel).Length)] = f;
                    }
            }
            return files.TryGetValue(path, out var file) ? file : null;
        }

        public static Object Load(string path)
        {
            var prefab = Engine.LoadPrefab(path);
            if (prefab != null) return prefab;
            var file = Find(path);
            if (file == null) return null;
            switch (Path.GetExtension(file).ToLowerInvariant())
            {
                case ".png": return new Texture2D(File.ReadAllBytes(file), Path.GetFileNameWithoutExtension(file));
                // Holds just the file name and no sound data, unlike Unity, which loads the clip.
                case ".wav": return new AudioClip { name = Path.GetFileNameWithoutExtension(file) };
                default: return new TextAsset(File.ReadAllText(file)) { name = Path.GetFileNameWithoutExtension(file) };
            }
        }

        public static Object Load(string path, Type type)
        {
            var asset = Load(path);
            if (type == typeof(Sprite) && asset is Texture2D t)
                return Sprite.Create(t, new Rect(0, 0, t.width, t.height), new Vector2(0.5f, 0.5f));
            return type.IsInstanceOfType(asset) ? asset : null;
        }

        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
    }
}
