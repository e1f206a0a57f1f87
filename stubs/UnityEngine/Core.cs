// Stand-in for the Unity engine: its objects, components and player loop, holding only what the
// game's scripts and the console player call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        public static void DontDestroyOnLoad(Object target)
        {
            if (target is GameObject owner) owner.kept = true;
        }

        // Every live component of the type, in an array of that element type.
        public static Object[] FindObjectsOfType(Type type)
        {
            Component[] found = Engine.live.SelectMany(o => o.components).Where(type.IsInstanceOfType).ToArray();
            Array result = Array.CreateInstance(type, found.Length);
            Array.Copy(found, result, found.Length);
            return (Object[])result;
        }
    }

    public class ScriptableObject : Object { }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public string tag => gameObject.tag;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        // A request completes inside SendWebRequest, so a coroutine runs to its end at once.
        public void StartCoroutine(IEnumerator routine)
        {
            while (routine.MoveNext()) { }
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        // Where the host placed the object; a collider covers the 1x1 square around it.
        public Vector3 position;
        internal bool kept;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            Engine.live.Add(this);
        }

        public static GameObject Find(string name) => Engine.live.FirstOrDefault(o => o.name == name);

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    // The player loop: the host builds each scene's objects, the loop wakes, starts and updates them.
    public static class Engine
    {
        internal static readonly List<GameObject> live = new List<GameObject>();
        internal static string pending;
        static Func<string, Action> scenes;

        // A fresh start of the game: no object lives, and sceneBuilders gives for a scene's name
        // what creates its objects, or null for a scene that the build does not hold.
        public static void Boot(Func<string, Action> sceneBuilders)
        {
            live.Clear();
            pending = null;
            scenes = sceneBuilders;
        }

        // Runs a script's handler; an exception is logged, then the scene it asked for loads.
        public static void Run(Action handler)
        {
            try { handler(); }
            catch (Exception e) { LogException(e); }
            while (pending != null)
            {
                string scene = pending;
                pending = null;
                Load(scene);
            }
        }

        public static void Frame(float seconds, bool click = false, Vector3 at = default)
        {
            Time.deltaTime = seconds;
            Input.mouseDown = click;
            Input.mousePosition = at;
            Run(() => Call(Behaviours(live), "Update"));
            Input.mouseDown = false;
        }

        static void Load(string scene)
        {
            Action build = scenes(scene);
            if (build == null)
            {
                Console.WriteLine($"Scene '{scene}' couldn't be loaded: it is not in the build");
                return;
            }
            live.RemoveAll(o => !o.kept);
            int before = live.Count;
            build();
            Console.WriteLine($"Scene loaded: {scene}");
            List<MonoBehaviour> created = Behaviours(live.Skip(before));
            Call(created, "Awake");
            Call(created, "Start");
        }

        static List<MonoBehaviour> Behaviours(IEnumerable<GameObject> objects) =>
            objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();

        static void Call(List<MonoBehaviour> behaviours, string message)
        {
            foreach (MonoBehaviour behaviour in behaviours)
            {
                MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                try { method?.Invoke(behaviour, null); }
                catch (TargetInvocationException e) { LogException(e.InnerException); }
            }
        }

        static void LogException(Exception e)
        {
            if (e is TargetInvocationException) e = e.InnerException;
            Console.WriteLine($"{e.GetType().Name}: {e.Message} (in {e.TargetSite?.DeclaringType?.Name}.{e.TargetSite?.Name})");
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Takes effect when the running handler or frame returns.
        public static void LoadScene(string sceneName) => Engine.pending = sceneName;
    }
}
