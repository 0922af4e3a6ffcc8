// Stand-in for the game engine (UnityEngine), which can't be had here: only the members that the
// game's scripts call, doing the engine's plain work. GameObjects hold components and children, and
// every transform is a RectTransform. Scenes are built by the host (example/) through Engine, which
// runs Awake, Start, Update, LateUpdate and coroutines frame by frame. Nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    public class Object
    {
        public string name;

        /// <summary>
        /// Only a null reference is false here; in Unity a destroyed object also tests false.
        /// </summary>
        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null); }

        /// <summary>
        /// Position and rotation are dropped here, while Unity places the copy at them.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return Instantiate(original);
        }

        /// <summary>Copies a prefab's hierarchy and components and wakes the copy at once.</summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            // Only a GameObject can be copied here, and any other original fails this cast. Unity
            // also clones components and other assets.
            GameObject copy = Engine.Copy((GameObject)(Object)original);
            copy.name = original.name + "(Clone)";
            Engine.Wake(copy);
            return copy as T;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool asset;

        public GameObject(string name)
        {
            this.name = name;
            transform = (Transform)Attach(new RectTransform());
            Engine.Roots.Add(this);
        }

        public Transform transform { get; private set; }
        public bool activeSelf { get; internal set; } = true;

        public bool activeInHierarchy
        {
            get
            {
                Transform parent = transform.parent;
                return activeSelf && (parent == null ? !asset : parent.gameObject.activeInHierarchy);
            }
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (value) Engine.Wake(this);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            Component component = Attach((Component)Activator.CreateInstance(type));
            Engine.Wake(this);
            return component;
        }

        internal Component Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : class { return components.OfType<T>().FirstOrDefault(); }
        public T[] GetComponents<T>() where T : class { return components.OfType<T>().ToArray(); }

        public T GetComponentInChildren<T>() where T : class { return GetComponentsInChildren<T>().FirstOrDefault(); }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : class
        {
            List<T> found = new List<T>();
            if (includeInactive || activeInHierarchy) Collect(this, includeInactive, found);
            return found.ToArray();
        }

        static void Collect<T>(GameObject go, bool includeInactive, List<T> found) where T : class
        {
            found.AddRange(go.components.OfType<T>());
            foreach (Transform child in go.transform.children)
            {
                if (includeInactive || child.gameObject.activeSelf) Collect(child.gameObject, includeInactive, found);
            }
        }

        /// <summary>Finds an active object by name.</summary>
        public static GameObject Find(string name)
        {
            return Engine.All().FirstOrDefault(go => go.name == name);
        }
    }

    public class Component : Object
    {
        [field: NonSerialized] public GameObject gameObject { get; internal set; }
        [NonSerialized] internal bool awoken, started;

        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() where T : class { return gameObject.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : class { return gameObject.GetComponentsInChildren<T>(includeInactive); }
    }

    public class Transform : Component
    {
        [NonSerialized] internal Transform parentTransform;
        [NonSerialized] internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;

        /// <summary>
        /// Position is the local position here, with parents ignored, unlike Unity's world
        /// position.
        /// </summary>
        public Vector3 position { get { return localPosition; } set { localPosition = value; } }
        public Transform parent { get { return parentTransform; } set { SetParent(value); } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        /// <summary>
        /// The local position is kept as it is, whereas Unity's SetParent by default changes it to
        /// keep the world position.
        /// </summary>
        public void SetParent(Transform newParent)
        {
            if (parentTransform != null) parentTransform.children.Remove(this);
            else Engine.Roots.Remove(gameObject);
            parentTransform = newParent;
            if (newParent != null) newParent.children.Add(this);
            else if (!gameObject.asset) Engine.Roots.Add(gameObject);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Coroutines here belong to no object and stop only when a scene loads; Unity stops them
        /// when their object is deactivated or destroyed.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(routine); }
        public static void print(object message) { Debug.Log(message); }
    }

    public sealed class Coroutine
    {
        internal IEnumerator routine;
        internal int frame;
        internal double resumeAt;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>
    /// The host's side of the engine: scenes, frames, prefabs and the progress folder.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> Roots = new List<GameObject>();
        internal static readonly Dictionary<string, GameObject> Prefabs = new Dictionary<string, GameObject>();
        static readonly List<(string name, Action build)> Scenes = new List<(string, Action)>();
        static readonly List<Coroutine> Coroutines = new List<Coroutine>();
        static bool building;
        static int frameCount;
        internal static int pendingScene = -1;
        internal static double time;

        public static bool Quitting { get; internal set; }
        public static IReadOnlyList<GameObject> RootObjects { get { return Roots; } }
        public static string SceneName { get { return Scenes[Application.loadedLevel].name; } }

        /// <summary>Starts a run that keeps its progress in dataPath.</summary>
        public static void Start(string dataPath)
        {
            Directory.CreateDirectory(dataPath);
            Application.persistentDataPath = dataPath;
            PlayerPrefs.Load();
            Scenes.Clear();
            Quitting = false;
            time = 0;
        }

        public static void AddScene(string name, Action build) { Scenes.Add((name, build)); }

        internal static int SceneIndex(string name) { return Scenes.FindIndex(s => s.name == name); }

        /// <summary>Unloads the scene shown, builds the one asked for, then wakes its active objects.</summary>
        public static void LoadScene(int index)
        {
            Roots.Clear();
            Coroutines.Clear();
            pendingScene = -1;
            Application.loadedLevel = index;
            building = true;
            try { Scenes[index].build(); }
            finally { building = false; }
            foreach (GameObject root in Roots.ToArray()) Wake(root);
        }

        /// <summary>Takes a built object out of the scene as a prefab that Resources.Load finds by name.</summary>
        public static GameObject Prefab(GameObject go)
        {
            Roots.Remove(go);
            go.asset = true;
            Prefabs[go.name] = go;
            return go;
        }

        /// <summary>Runs one frame of dt seconds; says whether a new scene was loaded after it.</summary>
        public static bool Frame(float dt)
        {
            time += dt;
            frameCount++;
            Behaviour[] live = All().SelectMany(go => go.components.OfType<Behaviour>()).ToArray();
            foreach (Behaviour b in live.Where(b => !b.started && b.enabled && b.gameObject.activeInHierarchy))
            {
                b.started = true;
                Send(b, "Start");
            }
            foreach (Behaviour b in live.Where(Running)) Send(b, "Update");
            foreach (Coroutine c in Coroutines.ToArray().Where(Ready)) Resume(c);
            foreach (Behaviour b in live.Where(Running)) Send(b, "LateUpdate");
            Input.EndFrame();
            if (pendingScene < 0) return false;
            LoadScene(pendingScene);
            return true;
        }

        static bool Running(Behaviour b) { return b.started && b.enabled && b.gameObject.activeInHierarchy; }

        /// <summary>The active objects of the scene in hierarchy order.</summary>
        public static IEnumerable<GameObject> All()
        {
            Stack<GameObject> todo = new Stack<GameObject>(Roots.AsEnumerable().Reverse());
            while (todo.Count > 0)
            {
                GameObject go = todo.Pop();
                if (!go.activeSelf) continue;
                yield return go;
                for (int i = go.transform.children.Count - 1; i >= 0; i--) todo.Push(go.transform.children[i].gameObject);
            }
        }

        internal static void Wake(GameObject go)
        {
            if (building || !go.activeInHierarchy) return;
            foreach (Component c in go.components.ToArray().Where(c => !c.awoken))
            {
                c.awoken = true;
                Send(c, "Awake");
            }
            foreach (Transform child in go.transform.children.ToArray()) Wake(child.gameObject);
        }

        static void Send(Component c, string message)
        {
            MethodInfo method = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            try { method?.Invoke(c, null); }
            catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
        }

        internal static Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine c = new Coroutine { routine = routine };
            Resume(c);
            return c;
        }

        /// <summary>Runs a coroutine to its next yield and notes what it waits for.</summary>
        static void Resume(Coroutine c)
        {
            Coroutines.Remove(c);
            if (!c.routine.MoveNext()) return;
            c.frame = frameCount;
            WaitForSeconds wait = c.routine.Current as WaitForSeconds;
            c.resumeAt = wait == null ? 0 : time + wait.seconds;
            Coroutines.Add(c);
        }

        static bool Ready(Coroutine c)
        {
            if (c.routine.Current is WWW www) www.Wait();
            return c.frame < frameCount && time + 1e-6 >= c.resumeAt;
        }

        /// <summary>Copies a prefab's hierarchy; references inside it point at the copies.</summary>
        internal static GameObject Copy(GameObject original)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(original, map);
            foreach (KeyValuePair<Object, Object> pair in map.Where(p => p.Key is Component))
            {
                for (Type t = pair.Key.GetType(); t != typeof(Object); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        // Every field not marked NonSerialized is copied, private ones without
                        // SerializeField included, and arrays and lists are shared with the
                        // original. Unity clones only serialized fields and gives the clone its
                        // own arrays and lists.
                        if (f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
                        object value = f.GetValue(pair.Key);
                        f.SetValue(pair.Value, value is Object o && map.ContainsKey(o) ? map[o] : value);
                    }
                }
            }
            return copy;
        }

        static GameObject CopyTree(GameObject original, Dictionary<Object, Object> map)
        {
            bool wasBuilding = building;
            building = true;
            GameObject copy = new GameObject(original.name);
            building = wasBuilding;
            copy.activeSelf = original.activeSelf;
            map[original] = copy;
            map[original.transform] = copy.transform;
            foreach (Component c in original.components.Where(c => !(c is Transform)))
            {
                map[c] = copy.Attach((Component)Activator.CreateInstance(c.GetType()));
            }
            foreach (Transform child in original.transform.children)
            {
                CopyTree(child.gameObject, map).transform.SetParent(copy.transform);
            }
            return copy;
        }
    }

    public static class Resources
    {
        public static Object Load(string path)
        {
            GameObject prefab;
            // Only objects passed to Engine.Prefab are found, by their name rather than a path
            // under a Resources folder. An unknown name gives null, as in Unity.
            return Engine.Prefabs.TryGetValue(path, out prefab) ? prefab : null;
        }
    }

    public static class Application
    {
        public static string persistentDataPath;
        public static string streamingAssetsPath = Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
        public static string bundleIdentifier;
        public static int loadedLevel;

        /// <summary>The scene changes after the frame, as in the engine.</summary>
        public static void LoadLevel(int index) { Engine.pendingScene = index; }

        public static void LoadLevel(string name)
        {
            int index = Engine.SceneIndex(name);
            if (index < 0) Debug.LogError("Scene '" + name + "' couldn't be loaded: no scene has that name");
            else LoadLevel(index);
        }

        public static void Quit()
        {
            Debug.Log("quit");
            // Quit only logs and raises Engine.Quitting, which ends the host's command loop; a
            // Unity player shuts down instead.
            Engine.Quitting = true;
        }

        public static void OpenURL(string url) { Debug.Log("open url: " + url); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogWarning(object message) { Console.WriteLine("warning: " + message); }
        public static void LogError(object message) { Console.WriteLine("error: " + message); }
    }

    /// <summary>Ints kept in memory; Save() writes them to a file in the persistent data folder.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

        internal static void Load()
        {
            values.Clear();
            if (!File.Exists(FilePath)) return;
            foreach (string line in File.ReadAllLines(FilePath))
            {
                string[] pair = line.Split('=');
                values[pair[0]] = int.Parse(pair[1]);
            }
        }

        public static int GetInt(string key, int defaultValue)
        {
            int value;
            return values.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value) { values[key] = value; }

        /// <summary>
        /// Values are written only when Save is called; Unity also saves them when the application
        /// quits.
        /// </summary>
        public static void Save() { File.WriteAllLines(FilePath, values.Select(p => p.Key + "=" + p.Value)); }
    }

    public enum KeyCode { Escape = 27 }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase;
    }

    /// <summary>Keys and touches are set by the host for one frame.</summary>
    public static class Input
    {
        static readonly List<Touch> touches = new List<Touch>();
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

        public static int touchCount { get { return touches.Count; } }
        public static Touch GetTouch(int index) { return touches[index]; }
        public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }

        public static void SetTouch(TouchPhase phase) { touches.Add(new Touch { phase = phase }); }
        public static void SetKeyDown(KeyCode key) { keys.Add(key); }

        internal static void EndFrame()
        {
            // Touches last one frame here; in Unity a touch is reported every frame while the
            // finger stays down.
            touches.Clear();
            keys.Clear();
        }
    }

    public struct Vector2
    {
        public float x, y;
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
    }

    public struct Quaternion
    {
        public static Quaternion identity { get { return new Quaternion(); } }
    }

    public static class Mathf
    {
        public static float Sqrt(float f) { return (float)Math.Sqrt(f); }
        public static int CeilToInt(float f) { return (int)Math.Ceiling(f); }
        public static float Clamp(float value, float min, float max) { return Math.Min(Math.Max(value, min), max); }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) { return random.Next(min, max); }
    }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        /// <summary>
        /// The clip is only logged, not played.
        /// </summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Debug.Log("sound: " + clip.name); }
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
    }

    /// <summary>Keeps the parameters it is given; nothing is animated.</summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<string, int> integers = new Dictionary<string, int>();
        public void SetInteger(string name, int value) { integers[name] = value; }
        public int GetInteger(string name) { int value; return integers.TryGetValue(name, out value) ? value : 0; }
    }
}

namespace UnityEngine.SceneManagement
{
    // Named by the scripts' using directives; they load scenes through Application.
    public static class SceneManager { }
}

namespace UnityEngine.Analytics
{
    // Named by the scripts' using directives; they send their hits through GoogleAnalyticsV3.
    public static class Analytics { }
}
