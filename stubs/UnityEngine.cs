// Stand-in for the Unity engine (UnityEngine): not Unity, only the members this project calls.
// Every object here is a UI object, so each GameObject's transform is a RectTransform.
// EngineHost does the host's part: it runs frames with a chosen deltaTime and presses keys.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string _name;
        public virtual string name { get { return _name; } set { _name = value; } }

        /// <summary>
        /// Clones the whole GameObject hierarchy with its components, points every reference inside
        /// the clone at the cloned object, and sends Awake/OnEnable once the clone is in place.
        /// </summary>
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            GameObject src = original as GameObject ?? ((Component)(object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject dst = CloneTree(src, map);
            foreach (var pair in map)
            {
                if (pair.Key is Component)
                {
                    CopyFields(pair.Key, pair.Value, map);
                }
            }
            dst.transform.parent = parent;
            dst.SetActive(src.activeSelf);
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
        {
            var dst = new GameObject(src.name);
            dst.SetActive(false);
            map[src] = dst;
            map[src.transform] = dst.transform;
            foreach (Component c in src.components)
            {
                if (c is Transform)
                {
                    continue;
                }
                var c2 = (Component)Activator.CreateInstance(c.GetType(), true);
                c2.gameObject = dst;
                dst.components.Add(c2);
                map[c] = c2;
            }
            foreach (Transform child in src.transform.children)
            {
                GameObject childDst = CloneTree(child.gameObject, map);
                childDst.transform.parent = dst.transform;
                childDst.SetActive(child.gameObject.activeSelf);
            }
            return dst;
        }

        // Like Unity's serialisation: public fields of game types, all fields of engine types but
        // the [NonSerialized] ones, never delegates.
        static void CopyFields(Object src, Object dst, Dictionary<Object, Object> map)
        {
            for (Type t = src.GetType(); t != typeof(Object); t = t.BaseType)
            {
                bool engine = t.Assembly == typeof(Object).Assembly;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if ((!engine && !f.IsPublic) || (f.Attributes & FieldAttributes.NotSerialized) != 0 || typeof(Delegate).IsAssignableFrom(f.FieldType))
                    {
                        continue;
                    }
                    f.SetValue(dst, Remap(f.GetValue(src), map));
                }
            }
        }

        internal static object Remap(object v, Dictionary<Object, Object> map)
        {
            if (v is Object o)
            {
                return map.TryGetValue(o, out Object m) ? m : o;
            }
            if (v is Object[] a)
            {
                var b = (Object[])Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++)
                {
                    b[i] = (Object)Remap(a[i], map);
                }
                return b;
            }
            if (v is Events.UnityEvent e)
            {
                return e.CloneFor(map);
            }
            return v;
        }

        public override string ToString() { return name; }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;
        public readonly Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = new RectTransform();
            transform.gameObject = this;
            components.Add(transform);
            EngineHost.all.Add(this);
        }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (active == value)
            {
                return;
            }
            bool was = activeInHierarchy;
            active = value;
            if (was != activeInHierarchy)
            {
                SendActive(value);
            }
        }

        // Awake (first activation only) and OnEnable, or OnDisable, down the hierarchy.
        internal void SendActive(bool on)
        {
            foreach (Component c in components.ToArray())
            {
                if (c is MonoBehaviour mb)
                {
                    if (on)
                    {
                        if (!mb.awoken)
                        {
                            mb.awoken = true;
                            MonoBehaviour.Send(mb, "Awake");
                        }
                        if (mb.enabled)
                        {
                            MonoBehaviour.Send(mb, "OnEnable");
                        }
                    }
                    else if (mb.enabled && mb.awoken)
                    {
                        MonoBehaviour.Send(mb, "OnDisable");
                    }
                }
            }
            foreach (Transform child in transform.children.ToArray())
            {
                if (child.gameObject.active)
                {
                    child.gameObject.SendActive(on);
                }
            }
        }

        internal void Unload() { active = false; }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T t)
                {
                    return t;
                }
            }
            return default(T);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            if (activeInHierarchy && c is MonoBehaviour mb)
            {
                mb.awoken = true;
                MonoBehaviour.Send(mb, "Awake");
                if (mb.enabled)
                {
                    MonoBehaviour.Send(mb, "OnEnable");
                }
            }
            return c;
        }
    }

    public class Component : Object
    {
        [NonSerialized] public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        bool _enabled = true;
        public bool enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled == value)
                {
                    return;
                }
                _enabled = value;
                if (this is MonoBehaviour mb && mb.awoken && gameObject.activeInHierarchy)
                {
                    MonoBehaviour.Send(mb, value ? "OnEnable" : "OnDisable");
                }
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken;
        [NonSerialized] internal bool started;
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        internal static void Send(MonoBehaviour mb, string message)
        {
            Type type = mb.GetType();
            if (!messages.TryGetValue((type, message), out MethodInfo m))
            {
                for (Type t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    m = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                messages[(type, message)] = m;
            }
            if (m != null)
            {
                try
                {
                    m.Invoke(mb, null);
                }
                catch (TargetInvocationException e)
                {
                    System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                }
            }
        }
    }

    public class Transform : Component
    {
        [NonSerialized] Transform _parent;
        [NonSerialized] internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);

        public Transform parent
        {
            get { return _parent; }
            set
            {
                bool was = gameObject.activeInHierarchy;
                _parent?.children.Remove(this);
                _parent = value;
                value?.children.Add(this);
                if (was != gameObject.activeInHierarchy)
                {
                    gameObject.SendActive(!was);
                }
            }
        }

        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        public Transform Find(string n)
        {
            return children.Find(c => c.name == n);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0f); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public Color(float r, float g, float b) : this(r, g, b, 1f) { }
        public static Color white { get { return new Color(1f, 1f, 1f); } }
        public static Color black { get { return new Color(0f, 0f, 0f); } }
    }

    public static class Mathf
    {
        public static float Floor(float f) { return (float)Math.Floor(f); }
    }

    public static class Random
    {
        static readonly System.Random rnd = new System.Random();
        public static int Range(int min, int max) { return min < max ? rnd.Next(min, max) : min; }
        public static float Range(float min, float max) { return min + (float)rnd.NextDouble() * (max - min); }
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class Application
    {
        public static void Quit() { EngineHost.quit = true; }
    }

    public static class Debug
    {
        // Unity writes this to the player's log, not the screen: here, to the trace listeners.
        public static void Log(object message) { System.Diagnostics.Trace.WriteLine(message); }
    }

    public class Sprite : Object { }

    public class TextAsset : Object
    {
        public string text;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public void Play() { }
    }

    public class Canvas : Behaviour
    {
        public int sortingOrder;
    }

    public static class PlayerPrefs
    {
        // The device's store is memory here: each run of the program starts as a new install.
        static readonly Dictionary<string, string> prefs = new Dictionary<string, string>();
        public static string GetString(string key, string defaultValue = "") { return prefs.TryGetValue(key, out string v) ? v : defaultValue; }
        public static void SetString(string key, string value) { prefs[key] = value; }
        public static int GetInt(string key, int defaultValue = 0) { return prefs.TryGetValue(key, out string v) ? int.Parse(v) : defaultValue; }
        public static void SetInt(string key, int value) { prefs[key] = value.ToString(); }
        public static void DeleteAll() { prefs.Clear(); }
        public static void Save() { }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        /// <summary>
        /// A TextAsset is read from the Resources folder beside the program (any extension); any
        /// other asset is a blank placeholder of that type, one per path.
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            if (!loaded.TryGetValue(path, out Object o))
            {
                if (typeof(T) == typeof(TextAsset))
                {
                    string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
                    string[] files = Directory.GetFiles(dir, Path.GetFileName(path) + ".*");
                    o = files.Length == 0 ? null : new TextAsset { text = File.ReadAllText(files[0]) };
                }
                else
                {
                    o = (Object)Activator.CreateInstance(typeof(T), true);
                }
                if (o != null)
                {
                    o.name = path;
                }
                loaded[path] = o;
            }
            return o as T;
        }
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) { return EngineHost.keysDown.Contains(key); }
    }

    /// <summary>
    /// The host's part, which Unity's player loop does: frames with Start and Update, key presses.
    /// </summary>
    public static class EngineHost
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        public static bool quit;

        /// <summary>The key reads as pressed during the next frame.</summary>
        public static void PressKey(KeyCode key) { keysDown.Add(key); }

        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            List<MonoBehaviour> live;
            bool started;
            do
            {
                // A behaviour made by another's Start starts too, before any Update.
                live = new List<MonoBehaviour>();
                started = false;
                foreach (GameObject go in all.ToArray())
                {
                    foreach (Component c in go.components.ToArray())
                    {
                        if (c is MonoBehaviour mb && mb.enabled && go.activeInHierarchy)
                        {
                            live.Add(mb);
                            if (!mb.started)
                            {
                                mb.started = started = true;
                                MonoBehaviour.Send(mb, "Start");
                            }
                        }
                    }
                }
            } while (started);
            foreach (MonoBehaviour mb in live)
            {
                if (mb.enabled && mb.gameObject.activeInHierarchy)
                {
                    MonoBehaviour.Send(mb, "Update");
                }
            }
            keysDown.Clear();
        }

        /// <summary>Unloads the scene: every object is hidden and dropped, as a new scene load does.</summary>
        public static void Reset()
        {
            foreach (GameObject go in all)
            {
                go.Unload();
            }
            all.Clear();
            keysDown.Clear();
            quit = false;
        }
    }
}
