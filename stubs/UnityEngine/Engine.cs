// Engine stand-in: the host loop Unity runs (frames, lifecycle, coroutines, scene loading) and what it draws.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 0.02f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static readonly Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>>(StringComparer.OrdinalIgnoreCase);
        static readonly Dictionary<string, string> aliases = new Dictionary<string, string>();
        static string pendingScene;
        internal static readonly List<string> draws = new List<string>();
        static List<string> lastDraws = new List<string>();
        public static TextWriter Out = Console.Out;
        public static string SceneName { get; private set; } = "";
        public static bool Quit { get; internal set; }
        /// <summary>Where typed text goes: the keyboard or list dialog opened last.</summary>
        public static Action<string> TextInput;

        public static void Reset()
        {
            foreach (var o in objects) o.destroyed = true;
            objects.Clear(); coroutines.Clear(); scenes.Clear(); prefabs.Clear(); aliases.Clear();
            pendingScene = null; SceneName = ""; Quit = false; TextInput = null;
            Time.time = 0; Input.Reset(); PlayerPrefs.Load();
        }

        public static void RegisterScene(string name, Action build, params string[] otherNames)
        {
            scenes.Add((name, build));
            foreach (var n in otherNames) aliases[n] = name;
        }
        public static void RegisterPrefab(string path, Func<GameObject> build) { prefabs[path] = build; }
        internal static GameObject LoadPrefab(string path)
        {
            if (!prefabs.TryGetValue(path, out var build)) return null;
            var prefab = new GameObject(Path.GetFileName(path), false) { builder = build };
            return prefab;
        }

        internal static void LoadLevel(string name)
        {
            if (aliases.TryGetValue(name, out var real)) name = real;
            if (scenes.Any(s => s.name == name)) pendingScene = name;
            else Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
        }
        internal static void LoadLevel(int index)
        {
            if (index >= 0 && index < scenes.Count) pendingScene = scenes[index].name;
            else Debug.LogError("Scene with build index " + index + " couldn't be loaded");
        }
        public static void Start() { pendingScene = scenes[0].name; ChangeScene(); }

        static void ChangeScene()
        {
            string name = pendingScene;
            pendingScene = null;
            foreach (var o in objects.Where(o => o.transform.parent == null && !o.kept).ToList()) Destroy(o);
            SceneName = name;
            scenes.First(s => s.name == name).build();
        }

        internal static IEnumerable<GameObject> Live() { return objects.Where(o => !o.destroyed).ToList(); }
        static IEnumerable<MonoBehaviour> Scripts()
        {
            return Live().Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();
        }

        internal static Object Instantiate(Object original)
        {
            var go = original as GameObject;
            // Unity can clone any object, but this stub only accepts prefabs registered with
            // RegisterPrefab, and it rebuilds each copy from the builder rather than copying the
            // prefab object's current state.
            if (go?.builder == null) throw new NotSupportedException("only prefabs can be instantiated");
            var copy = go.builder();
            copy.name = go.name + "(Clone)";
            return copy;
        }

        /// <summary>
        /// Unlike Unity, which finishes destruction after the current update loop, this removes the
        /// object and its children at once.
        /// </summary>
        internal static void Destroy(Object o)
        {
            if (o is GameObject go)
            {
                foreach (Transform child in go.transform) Destroy(child.gameObject);
                foreach (var c in go.components) c.destroyed = true;
                go.destroyed = true;
                objects.Remove(go);
                go.transform.parent = null;
            }
            else if (o is Component c)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else if (o != null) o.destroyed = true;
        }

        /// <summary>Runs one frame: lifecycle messages (FixedUpdate before Update, as in Unity), coroutines, animators, OnGUI, then any scene change.</summary>
        public static void Frame()
        {
            Time.time += FrameTime;
            Input.BeginFrame();
            foreach (var s in Scripts().Where(s => !s.awoken)) { s.awoken = true; Call(s, "Awake"); }
            foreach (var s in Scripts().Where(s => s.enabled && !s.started && !s.destroyed))
            {
                if (!s.gameObject.activeInHierarchy) continue;
                s.started = true;
                if (Call(s, "Start") is IEnumerator routine) s.StartCoroutine(routine);
            }
            // FixedUpdate runs exactly once per frame here, because FrameTime equals Unity's
            // default fixed step of 0.02 s; Unity can run it zero or several times in a frame.
            foreach (var s in Scripts().Where(s => s.enabled && s.started && !s.destroyed)) Call(s, "FixedUpdate");
            foreach (var s in Scripts().Where(s => s.enabled && s.started && !s.destroyed)) Call(s, "Update");
            foreach (var co in coroutines.ToList())
            {
                if (co.done) continue;
                if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) co.done = true;
                else if (Time.time >= co.waitUntil) Advance(co);
            }
            coroutines.RemoveAll(c => c.done);
            foreach (var a in Live().SelectMany(o => o.GetComponents<Animator>()).ToList()) a.Step(FrameTime);
            draws.Clear();
            GUI.BeginFrame();
            foreach (var s in Scripts().Where(s => s.enabled && s.started && !s.destroyed)) Call(s, "OnGUI");
            lastDraws = draws.ToList();
            Input.EndFrame();
            if (pendingScene != null) ChangeScene();
        }

        public static void Run(float seconds)
        {
            for (float t = 0; t < seconds - 0.0001f && !Quit; t += FrameTime) Frame();
        }

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static object Call(MonoBehaviour s, string method)
        {
            var key = (s.GetType(), method);
            if (!methods.TryGetValue(key, out var m))
                methods[key] = m = s.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (m == null) return null;
            try { return m.Invoke(s, null); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
        }

        /// <summary>Sends a message to every script on the object, as Unity's SendMessage and animation events do;
        /// with firstOnly, to the first script that has the method, as a Button's onClick does.</summary>
        public static bool SendMessage(GameObject go, string method, string arg, bool firstOnly = false)
        {
            bool found = false;
            foreach (var s in go.GetComponents<MonoBehaviour>())
            {
                var m = s.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(x => x.Name == method && x.GetParameters().Length == (arg == null ? 0 : 1));
                if (m == null) continue;
                found = true;
                var args = arg == null ? null : new[] { Convert.ChangeType(arg, m.GetParameters()[0].ParameterType) };
                try { m.Invoke(s, args); }
                catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
                if (firstOnly) break;
            }
            return found;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { owner = owner, root = routine };
            co.stack.Push(routine);
            coroutines.Add(co);
            Advance(co);
            return co;
        }
        internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
        {
            foreach (var co in coroutines.Where(c => c.owner == (object)owner && which(c))) co.done = true;
        }

        static void Advance(Coroutine co)
        {
            while (co.stack.Count > 0)
            {
                var top = co.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); co.done = true; return; }
                if (!more) { co.stack.Pop(); continue; }
                switch (top.Current)
                {
                    case WaitForSeconds w: co.waitUntil = Time.time + w.seconds; return;
                    case WWW _: co.waitUntil = Time.time; return; // a download is never done in the frame that yields it
                    // Unity resumes the outer coroutine only when the inner one finishes, but here
                    // the outer coroutine is advanced again on the next frame.
                    case Coroutine inner: if (inner.done) continue; co.waitUntil = Time.time + FrameTime; return;
                    case IEnumerator nested: co.stack.Push(nested); continue;
                    // A yield of null, WaitForEndOfFrame or any other value resumes on the next
                    // frame; unlike Unity, WaitForEndOfFrame does not resume later in the same
                    // frame.
                    default: return;
                }
            }
            co.done = true;
        }

        /// <summary>What the renderer would show: the last frame's IMGUI draws, then the active uGUI elements and sprites.</summary>
        public static string Describe()
        {
            var sb = new StringBuilder("scene " + SceneName + "\n");
            foreach (var d in lastDraws) sb.Append(d).Append('\n');
            foreach (var o in Live().Where(o => o.activeInHierarchy))
            {
                foreach (var c in o.GetComponents<Behaviour>())
                {
                    string line = c switch
                    {
                        UI.Text t when t.enabled && !string.IsNullOrEmpty(t.text) => "text \"" + t.text + "\"",
                        UI.Image i when i.enabled && i.sprite != null => "image " + i.sprite.name,
                        UI.InputField f => "input \"" + f.text + "\"",
                        UI.Button b => "button",
                        _ => null
                    };
                    if (line != null) sb.Append(line).Append(" (").Append(o.name).Append(")\n");
                }
                var sr = o.GetComponent<SpriteRenderer>();
                var col = o.GetComponent<Collider2D>();
                if (sr != null && col != null && sr.sprite != null)
                {
                    var b = col.bounds;
                    Vector3 lo = Camera.main.WorldToScreenPoint(b.min), hi = Camera.main.WorldToScreenPoint(b.max);
                    sb.Append($"sprite {sr.sprite.name} ({o.name}) at {lo.x:0},{Screen.height - hi.y:0} to {hi.x:0},{Screen.height - lo.y:0}\n");
                }
            }
            return sb.ToString();
        }

        internal static void Draw(string what, Rect r)
        {
            draws.Add($"{what} at {r.x:0},{r.y:0} size {r.width:0}x{r.height:0}");
        }

        public static void Print(string line) { Out.WriteLine(line); }
    }
}
