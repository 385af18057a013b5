// Stand-in for the Unity engine: the objects, components and frame loop that the game's scripts
// call, with the behaviour they rely on. Nothing is drawn; the host program prints the screen.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity's Object, no == operator is overloaded here, so a destroyed object still
    /// compares unequal to null and its members keep working.
    /// </summary>
    public class Object
    {
        public virtual string name { get; set; }

        public static T Instantiate<T>(T original) where T : Object => Instantiate(original, null);

        /// <summary>Copies the whole hierarchy; references inside it point at the copies.</summary>
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            var map = new Dictionary<object, object>();
            // original is cast to GameObject, so instantiating a component throws here, whereas
            // Unity accepts any Object and clones a component together with its GameObject.
            Engine.Clone((GameObject)(object)original, parent, map);
            return (T)map[original];
        }

        /// <summary>
        /// Only a GameObject can be destroyed here, whereas Unity's Destroy can also remove a
        /// single component.
        /// </summary>
        public static void Destroy(Object obj) => Engine.destroying.Add((GameObject)obj);

        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;

        /// <summary>
        /// This gives the bare name, whereas Unity adds the type in parentheses.
        /// </summary>
        public override string ToString() => name;
    }

    public class GameObject : Object
    {
        [NonSerialized] internal readonly List<Component> components = new List<Component>();
        internal bool destroyed, active = true;
        /// <summary>Kept across scene loads by DontDestroyOnLoad.</summary>
        public bool kept { get; internal set; }
        public string tag = "Untagged";

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            Attach(new RectTransform());
            Engine.roots.Add(this);
        }

        public GameObject gameObject => this;
        public Transform transform => (Transform)components[0];
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        /// <summary>
        /// This only sets a flag. Unlike Unity, activating runs no Awake or OnEnable at once, and a
        /// newly active behaviour wakes at the next Step.
        /// </summary>
        public void SetActive(bool value) => active = value;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component
        {
            var c = (T)Attach((Component)Activator.CreateInstance(typeof(T), true));
            Engine.AwakeNew(this);
            return c;
        }

        internal Component Attach(Component c)
        {
            c.go = this;
            components.Add(c);
            if (c is MonoBehaviour b) Engine.behaviours.Add(b);
            return c;
        }

        /// <summary>The first active object of this name in the loaded scenes, or null.</summary>
        public static GameObject Find(string name) => Engine.Loaded().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject go;
        public GameObject gameObject => go;
        public Transform transform => go.transform;
        public string tag => go.tag;
        public override string name { get => go.name; set => go.name = value; }
        public T GetComponent<T>() => go.GetComponent<T>();
    }

    public class Transform : Component
    {
        [NonSerialized] internal readonly List<Transform> children = new List<Transform>();
        [NonSerialized] Transform parentT;
        /// <summary>
        /// This is a single stored value, so moving a parent does not move its children, unlike
        /// Unity's world position.
        /// </summary>
        public Vector3 position;
        public Quaternion rotation;

        public Transform parent
        {
            get => parentT;
            set
            {
                if (parentT != null) parentT.children.Remove(this); else Engine.roots.Remove(go);
                parentT = value;
                if (value != null) value.children.Add(this); else Engine.roots.Add(go);
            }
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public int GetSiblingIndex() => parentT == null ? Engine.roots.IndexOf(go) : parentT.children.IndexOf(this);

        public void SetSiblingIndex(int index)
        {
            // Root objects keep their order here, whereas Unity reorders them.
            if (parentT == null) return;
            parentT.children.Remove(this);
            parentT.children.Insert(Math.Clamp(index, 0, parentT.children.Count), this);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// This is a plain field, so setting it calls no OnEnable or OnDisable, as Unity would.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken, started;

        /// <summary>Calls the named method of this behaviour after the given seconds of game time.</summary>
        public void Invoke(string methodName, float time) =>
            Engine.invokes.Add((Engine.time + time, Engine.invokeCount++, this, methodName));
    }

    /// <summary>
    /// The frame loop: physics, Awake, Start, Update, Invoke, then destroys and scene loads at the
    /// end of the frame. The host calls Step once a frame.
    /// </summary>
    public static class Engine
    {
        public const float deltaTime = 0.1f;
        public static double time;
        /// <summary>Root objects of the loaded scenes; objects kept by DontDestroyOnLoad among them.</summary>
        public static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<GameObject> destroying = new List<GameObject>();
        internal static readonly List<(double due, int order, MonoBehaviour target, string method)> invokes = new List<(double, int, MonoBehaviour, string)>();
        internal static int invokeCount;
        internal static bool building;
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Takes an object out of every scene: a prefab, which only Instantiate copies.</summary>
        public static GameObject Prefab(GameObject go)
        {
            roots.Remove(go);
            return go;
        }

        static GameObject Root(GameObject go) => go.transform.parent == null ? go : Root(go.transform.parent.gameObject);
        static bool Live(Component c) => !c.go.destroyed && roots.Contains(Root(c.go)) && c.go.activeInHierarchy;

        static IEnumerable<GameObject> Tree(GameObject go) => new[] { go }.Concat(go.transform.children.SelectMany(t => Tree(t.gameObject)));
        public static IEnumerable<GameObject> Loaded() => roots.ToList().SelectMany(Tree);

        public static void Step()
        {
            time += deltaTime;
            Physics();
            foreach (var b in behaviours.ToList()) Wake(b);
            foreach (var b in behaviours.ToList())
                if (Live(b) && b.awoken && b.enabled && !b.started) { b.started = true; Send(b, "Start"); }
            foreach (var b in behaviours.ToList())
                if (Live(b) && b.started && b.enabled) Send(b, "Update");
            foreach (var call in invokes.Where(i => i.due <= time + 1e-6).OrderBy(i => i.due).ThenBy(i => i.order).ToList())
            {
                invokes.Remove(call);
                if (!call.target.go.destroyed) Send(call.target, call.method);
            }
            foreach (var go in destroying.ToList()) Remove(go);
            destroying.Clear();
            SceneManagement.SceneManager.LoadPending();
            Input.keyDown = KeyCode.None;
            Debug.Flush();
        }

        /// <summary>Sends OnTriggerEnter2D to both sides when two enabled colliders start to overlap.</summary>
        static void Physics()
        {
            var colliders = Loaded().Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Collider2D>()).Where(c => c != null && c.enabled).ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Vector3 a = colliders[i].transform.position, b = colliders[j].transform.position;
                    // Every collider is treated as a circle of its radius, and any overlapping
                    // enabled pair sends OnTriggerEnter2D. Unity would also need a Rigidbody2D and
                    // a collider marked as a trigger.
                    if (Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y)) < colliders[i].radius + colliders[j].radius)
                        now.Add((colliders[i], colliders[j]));
                }
            foreach (var pair in now.Where(p => !touching.Contains(p)).ToList())
            {
                foreach (var b in pair.Item1.go.components.OfType<MonoBehaviour>().ToList()) Send(b, "OnTriggerEnter2D", pair.Item2);
                foreach (var b in pair.Item2.go.components.OfType<MonoBehaviour>().ToList()) Send(b, "OnTriggerEnter2D", pair.Item1);
            }
            touching = now;
        }

        /// <summary>Calls a method by name, private ones too; an exception is logged and play goes on.</summary>
        internal static void Send(MonoBehaviour b, string method, params object[] args)
        {
            var key = (b.GetType(), method);
            if (!methods.TryGetValue(key, out var m))
                methods[key] = m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null) Safely(() => m.Invoke(b, m.GetParameters().Length == 0 ? null : args));
        }

        public static void Safely(Action action)
        {
            try { action(); }
            catch (Exception e) { Debug.Log(e is TargetInvocationException ? e.InnerException : e); }
        }

        static void Remove(GameObject go)
        {
            if (go.destroyed) return;
            if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
            roots.Remove(go);
            foreach (var g in Tree(go))
            {
                g.destroyed = true;
                behaviours.RemoveAll(b => b.go == g);
            }
            invokes.RemoveAll(i => i.target.go.destroyed);
        }

        /// <summary>Destroys the objects of the loaded scene, all but those kept by DontDestroyOnLoad.</summary>
        internal static void Unload()
        {
            foreach (var go in roots.Where(r => !r.kept).ToList()) Remove(go);
        }

        /// <summary>Awakes the active behaviours of a new object at once, unless a scene is being built.</summary>
        internal static void AwakeNew(GameObject go)
        {
            if (building || !roots.Contains(Root(go))) return;
            foreach (var b in Tree(go).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList()) Wake(b);
        }

        /// <summary>Awake, once, for a behaviour on an active object in a loaded scene.</summary>
        static void Wake(MonoBehaviour b)
        {
            if (Live(b) && !b.awoken) { b.awoken = true; Send(b, "Awake"); }
        }

        internal static void Clone(GameObject src, Transform parent, Dictionary<object, object> map)
        {
            var pairs = new List<(Component, Component)>();
            GameObject Copy(GameObject s, Transform p)
            {
                var d = new GameObject(s.name) { tag = s.tag, active = s.active };
                d.transform.parent = p;
                map[s] = d;
                foreach (var c in s.components)
                {
                    var n = c is Transform ? d.transform : d.Attach((Component)Activator.CreateInstance(c.GetType(), true));
                    map[c] = n;
                    pairs.Add((c, n));
                }
                foreach (var child in s.transform.children.ToList()) Copy(child.gameObject, d.transform);
                return d;
            }
            var root = Copy(src, parent);
            root.name = src.name + "(Clone)";
            // Only public fields of game scripts are copied, so a private [SerializeField] field,
            // which Unity's Instantiate copies, keeps the fresh instance's value. Collections of
            // any kind, dictionaries included, are copied, which Unity's serializer would not do.
            foreach (var (s, d) in pairs)
                for (var t = s.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (!f.IsDefined(typeof(NonSerializedAttribute)) && !f.IsInitOnly && (f.IsPublic || t.Namespace?.StartsWith("UnityEngine") == true))
                            f.SetValue(d, Remap(f.GetValue(s), map));
            AwakeNew(root);
        }

        static object Remap(object value, Dictionary<object, object> map)
        {
            switch (value)
            {
                case Object o: return map.TryGetValue(o, out var copy) ? copy : o;
                case UnityEventBase e: return e.Copy(d => d.Target != null && map.TryGetValue(d.Target, out var t) ? Delegate.CreateDelegate(d.GetType(), t, d.Method) : d);
                case Array a:
                    var array = (Array)a.Clone();
                    for (int i = 0; i < array.Length; i++) array.SetValue(Remap(array.GetValue(i), map), i);
                    return array;
                case ICollection c: return Activator.CreateInstance(c.GetType(), c);
                default: return value;
            }
        }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);
    }

    public class Sprite : Object { }

    public class TextAsset : Object
    {
        readonly string text;
        public TextAsset(string text) { this.text = text; }
        public override string ToString() => text;
    }

    public static class Resources
    {
        /// <summary>Resources/&lt;path&gt;.json beside the build output, or null.</summary>
        public static Object Load(string path)
        {
            // Only a .json file is looked for, whereas Unity finds an asset of any type by its
            // path.
            var file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
            return File.Exists(file) ? new TextAsset(File.ReadAllText(file)) { name = path } : null;
        }
    }

    /// <summary>Kept in memory, read from PlayerPrefs.txt in the working folder at first use and written there by Save.</summary>
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        static Dictionary<string, object> prefs;

        static Dictionary<string, object> All => prefs ??= !File.Exists(FileName) ? new Dictionary<string, object>() :
            File.ReadAllLines(FileName).Select(l => l.Split('\t', 3)).ToDictionary(p => p[1], p => p[0] == "i" ? (object)int.Parse(p[2]) : p[2]);

        public static int GetInt(string key, int defaultValue = 0) => All.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static string GetString(string key, string defaultValue = "") => All.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static void SetInt(string key, int value) => All[key] = value;
        public static void SetString(string key, string value) => All[key] = value ?? "";
        public static void DeleteAll() => All.Clear();

        public static void Save() =>
            File.WriteAllLines(FileName, All.Select(p => (p.Value is int ? "i" : "s") + "\t" + p.Key + "\t" + p.Value));
    }

    public static class Debug
    {
        static StreamWriter log;
        public static readonly Logger unityLogger = new Logger();
        /// <summary>Written to Player.log in the working folder, not to the screen.</summary>
        public static void Log(object message) => (log ??= new StreamWriter("Player.log")).WriteLine(message);
        public static void LogWarning(object message) => Log(message);
        internal static void Flush() => log?.Flush();
    }

    public class Logger
    {
        public void Log(object message) => Debug.Log(message);
    }

    public enum KeyCode { None, Escape }

    public static class Input
    {
        /// <summary>Set by the host; a key counts as pressed for one frame.</summary>
        public static Vector3 mousePosition;
        public static KeyCode keyDown;
        public static bool GetKeyDown(KeyCode key) => key == keyDown;
    }

    public class Camera
    {
        public static readonly Camera main = new Camera();
        public float nearClipPlane = 0.3f;
        /// <summary>Screen and world are the same; z is kept.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }

    public static class Application
    {
        public static string identifier = "local.wordgame";
        /// <summary>Set by Quit; the host's loop ends on it.</summary>
        public static bool hasQuit;

        public static void Quit()
        {
            hasQuit = true;
            PlayerPrefs.Save();
        }
    }

    public class Collider2D : Behaviour
    {
        public float radius = 0.5f;
    }

    public class LineRenderer : Component
    {
        Vector3[] positions = new Vector3[2];
        public AnimationCurve widthCurve;
        public float widthMultiplier = 1;
        public int numCornerVertices, numCapVertices;

        public int positionCount
        {
            get => positions.Length;
            set => Array.Resize(ref positions, value);
        }

        public void SetPosition(int index, Vector3 position) => positions[index] = position;
        public Vector3 GetPosition(int index) => positions[index];
    }

    public class AnimationCurve
    {
        readonly List<(float, float)> keys = new List<(float, float)>();
        public int AddKey(float time, float value) { keys.Add((time, value)); return keys.Count - 1; }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        /// <summary>
        /// Any name is stored here, whereas Unity warns when the Animator has no parameter of that
        /// name.
        /// </summary>
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out var v) && v;
        /// <summary>For the host's screen: some bool is on.</summary>
        public bool anyOn => bools.ContainsValue(true);
    }

    public class AudioSource : Behaviour { }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase
    {
        internal abstract UnityEventBase Copy(Func<Delegate, Delegate> remap);
    }

    public class UnityEvent : UnityEventBase
    {
        readonly List<UnityAction> calls = new List<UnityAction>();
        public void AddListener(UnityAction call) => calls.Add(call);
        public void Invoke() { foreach (var c in calls.ToList()) c(); }

        internal override UnityEventBase Copy(Func<Delegate, Delegate> remap)
        {
            var e = (UnityEvent)Activator.CreateInstance(GetType());
            foreach (var c in calls) e.AddListener((UnityAction)remap(c));
            return e;
        }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) => calls.Add(call);
        public void Invoke(T0 arg0) { foreach (var c in calls.ToList()) c(arg0); }

        internal override UnityEventBase Copy(Func<Delegate, Delegate> remap)
        {
            var e = (UnityEvent<T0>)Activator.CreateInstance(GetType());
            foreach (var c in calls) e.AddListener((UnityAction<T0>)remap(c));
            return e;
        }
    }
}
