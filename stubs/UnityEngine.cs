// Stand-in for UnityEngine, the engine (a plain stand-in: nothing is drawn, simulated or heard).
// It holds the members that src/ calls, plus the engine's own part in Engine: the loaded scene's
// objects, the frame that calls Start and Update, coroutines in scaled time and scene loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public override string ToString() => FormattableString.Invariant($"({x}, {y}, {z})");
    }

    /// <summary>
    /// Keeps the Euler angles it was made from; nothing here turns vectors.
    /// </summary>
    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public static Quaternion Euler(Vector3 euler) => new Quaternion { eulerAngles = euler };
    }

    public class Material
    {
        public string name;
    }

    public class GameObject
    {
        public string name;
        public string tag = "Untagged";
        public readonly Transform transform;
        readonly List<Component> components = new List<Component>();
        bool active = true;

        /// <summary>
        /// The new object belongs to the loaded scene, as in the engine.
        /// </summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf => active;

        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        internal IEnumerable<Component> Components => components;

        public void SetActive(bool value) => active = value;

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();

        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
        public Transform parent;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        internal bool started;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) => Engine.Step(new Coroutine(routine));

        public static void print(object message) => Debug.Log(message);
    }

    public class MeshRenderer : Component
    {
        public Material material;
    }

    public static class RenderSettings
    {
        public static Material skybox;
    }

    public static class Time
    {
        public static float timeScale = 1f;
    }

    public class Coroutine
    {
        internal readonly IEnumerator routine;
        internal double resumeAt;

        internal Coroutine(IEnumerator routine)
        {
            this.routine = routine;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public enum KeyCode
    {
        Escape
    }

    public static class Input
    {
        /// <summary>
        /// The keys released in this frame; cleared at its end.
        /// </summary>
        internal static readonly HashSet<KeyCode> released = new HashSet<KeyCode>();

        public static bool GetKeyUp(KeyCode key) => released.Contains(key);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(Convert.ToString(message, CultureInfo.InvariantCulture));
    }

    /// <summary>
    /// Saved ints and floats, kept in PlayerPrefs.txt in the working directory: read when the
    /// engine starts, written on Save and when the run ends.
    /// </summary>
    public static class PlayerPrefs
    {
        const string Path = "PlayerPrefs.txt";
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var value) && value is int saved ? saved : defaultValue;

        public static float GetFloat(string key, float defaultValue) => values.TryGetValue(key, out var value) && value is float saved ? saved : defaultValue;

        public static void SetInt(string key, int value) => values[key] = value;

        public static void SetFloat(string key, float value) => values[key] = value;

        public static void Save() => File.WriteAllLines(Path, values.Select(p => p.Key + "\t" + (p.Value is int ? "int" : "float") + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));

        internal static void Read()
        {
            values.Clear();
            foreach (var line in File.Exists(Path) ? File.ReadAllLines(Path) : new string[0])
            {
                var parts = line.Split('\t');
                values[parts[0]] = parts[1] == "int" ? int.Parse(parts[2], CultureInfo.InvariantCulture) : (object)float.Parse(parts[2], CultureInfo.InvariantCulture);
            }
        }
    }

    public static class Application
    {
        public static int loadedLevel => Engine.loadedLevel;

        public static void LoadLevel(int index) => Engine.nextLevel = index;

        public static void LoadLevel(string name) => LoadLevel(Engine.IndexOf(name));

        public static void OpenURL(string url) => Console.WriteLine("Open URL: " + url);

        public static void Quit() => Engine.Quit = true;
    }

    /// <summary>
    /// The engine's own part, driven by the start: it builds the scene that is loaded from the
    /// build order handed to Run, runs frames and steps coroutines.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static (string name, Action build)[] scenes;
        static double scaledTime;
        internal static int loadedLevel, nextLevel = -1;

        public static IReadOnlyList<GameObject> Objects => objects;

        public static string SceneName => scenes[loadedLevel].name;

        /// <summary>
        /// Set by Application.Quit: the run has ended.
        /// </summary>
        public static bool Quit { get; internal set; }

        /// <summary>
        /// Reads the saved PlayerPrefs and builds the first scene of the build order.
        /// </summary>
        public static void Run(params (string name, Action build)[] buildOrder)
        {
            scenes = buildOrder;
            Quit = false;
            Time.timeScale = 1f;
            PlayerPrefs.Read();
            nextLevel = 0;
            LoadNext();
        }

        /// <summary>
        /// Runs one frame that lasts the given seconds: Start once, then Update, on every enabled
        /// behaviour of an active object, then the coroutines that are due. Returns true when the
        /// frame ended by loading a scene.
        /// </summary>
        public static bool Frame(double seconds)
        {
            scaledTime += seconds * Time.timeScale;
            var behaviours = objects.ToList().SelectMany(o => o.Components).OfType<MonoBehaviour>().ToList();
            foreach (var behaviour in behaviours.Where(b => !b.started && Live(b)))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            foreach (var behaviour in behaviours.Where(b => b.started && Live(b)))
            {
                Call(behaviour, "Update");
            }
            foreach (var routine in coroutines.Where(c => scaledTime >= c.resumeAt - 1e-6).ToList())
            {
                Step(routine);
            }
            Input.released.Clear();
            if (nextLevel < 0)
            {
                return false;
            }
            LoadNext();
            return true;
        }

        internal static int IndexOf(string name) => Array.FindIndex(scenes, s => s.name == name);

        /// <summary>
        /// Runs a coroutine to its next yield; a WaitForSeconds holds it for that much scaled time.
        /// </summary>
        internal static Coroutine Step(Coroutine routine)
        {
            coroutines.Remove(routine);
            if (routine.routine.MoveNext())
            {
                routine.resumeAt = scaledTime + ((routine.routine.Current as WaitForSeconds)?.seconds ?? 0f);
                coroutines.Add(routine);
            }
            return routine;
        }

        static bool Live(Behaviour behaviour) => behaviour.enabled && behaviour.gameObject.activeInHierarchy;

        static void Call(MonoBehaviour behaviour, string name)
        {
            behaviour.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
        }

        static void LoadNext()
        {
            objects.Clear();
            coroutines.Clear();
            loadedLevel = nextLevel;
            nextLevel = -1;
            scenes[loadedLevel].build();
        }
    }
}
