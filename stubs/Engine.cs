// Stand-in for the Unity engine's frame loop, scene loading, UI image and event system: what the
// scripts in src/ call, and what the start (example/) uses to play the host. It is not Unity.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        // The scenes that LoadScene can make, registered by the host under their names.
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static int frame;
        public static bool quit;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(MonoBehaviour target, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static bool loading;
        static readonly List<Object> doomed = new List<Object>();
        static string sceneToLoad;

        internal static IEnumerable<GameObject> Active => objects.Where(g => g.activeInHierarchy);

        public static void Reset()
        {
            objects.Clear();
            invokes.Clear();
            doomed.Clear();
            scenes.Clear();
            sceneToLoad = null;
            frame = 0;
            quit = false;
            Input.key = null;
            Input.mouseX = Input.mouseY = 0;
            Input.mouseUp = false;
        }

        // Any object that is there, shown or hidden.
        public static GameObject FindAny(string name) => objects.FirstOrDefault(g => g.name == name);

        // One line for each visible change; the making of a scene is not a change.
        public static void Print(string line)
        {
            if (!loading) Console.WriteLine(line);
        }

        internal static void LoadScene(string sceneName) => sceneToLoad = sceneName;

        internal static void Destroy(Object obj)
        {
            if (obj) doomed.Add(obj);
        }

        public static void Frame()
        {
            frame++;
            var behaviours = objects.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
            foreach (var b in behaviours.Where(b => !b.started && Runs(b)))
            {
                b.started = true;
                Call(b, "Start");
            }
            foreach (var b in behaviours.Where(b => b.started && Runs(b))) Call(b, "Update");
            foreach (var due in invokes.Where(i => i.due <= Time.time + 0.001f).OrderBy(i => i.due).ToList())
            {
                invokes.Remove(due);
                if (due.target) Call(due.target, due.method);
            }
            Input.mouseUp = false;
            while (doomed.Count > 0 || sceneToLoad != null)
            {
                var removed = doomed.ToList();
                doomed.Clear();
                foreach (var obj in removed) Remove(obj, true);
                if (removed.Count > 0) continue;
                string scene = sceneToLoad;
                sceneToLoad = null;
                Load(scene);
            }
        }

        // Removes every object not kept by DontDestroyOnLoad, makes the scene, then wakes it.
        public static void Load(string scene)
        {
            foreach (var g in objects.Where(g => !Kept(g)).ToList()) Remove(g, false);
            loading = true;
            // A name with no registered scene throws KeyNotFoundException here and out of Frame;
            // Unity instead logs an error and loads nothing.
            try { scenes[scene](); }
            finally { loading = false; }
            Print($"scene {scene} loaded");
            Awaken();
        }

        static bool Kept(GameObject g) => g.kept || g.transform.parent is not null && Kept(g.transform.parent.gameObject);

        static bool Runs(MonoBehaviour b) => b && b.awoken && b.enabled && b.gameObject.activeInHierarchy;

        static void Remove(Object obj, bool print)
        {
            if (!obj) return;
            if (obj is Component c)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                if (print) Print($"{c.gameObject.name}'s {c.GetType().Name} removed");
                return;
            }
            var g = (GameObject)obj;
            var children = objects.Where(o => ReferenceEquals(o.transform.parent, g.transform)).ToList();
            g.destroyed = true;
            g.components.ForEach(component => component.destroyed = true);
            objects.Remove(g);
            if (print) Print(g.name + " removed");
            foreach (var child in children) Remove(child, false);
        }

        // Awake for each behaviour on a shown object that has not had it.
        internal static void Awaken()
        {
            foreach (var b in Active.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList())
            {
                if (b.awoken || !b || !b.gameObject.activeInHierarchy) continue;
                b.awoken = true;
                Call(b, "Awake");
            }
        }

        // Calls a script's method by name, as the engine's messages do; an exception is printed.
        internal static void Call(MonoBehaviour b, string method, object arg = null)
        {
            var m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return;
            try { m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg }); }
            catch (TargetInvocationException e)
            {
                Console.WriteLine($"{e.InnerException.GetType().Name} in {b.GetType().Name}.{method}: {e.InnerException.Message}");
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.LoadScene(sceneName);
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        Sprite shown;
        public Sprite sprite
        {
            get => shown;
            set
            {
                if (shown == value) return;
                shown = value;
                Engine.Print($"{name} shows {(value ? value.name : "nothing")}");
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : Behaviour
    {
        public GameObject currentSelectedGameObject { get; private set; }
        /// <summary>
        /// Only stores the object; Unity's SetSelectedGameObject also sends deselect and select
        /// events to the old and new selections.
        /// </summary>
        public void SetSelectedGameObject(GameObject selected) => currentSelectedGameObject = selected;
    }
}
