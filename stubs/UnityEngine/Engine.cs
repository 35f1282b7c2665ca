// Stand-in for the Unity engine: the player loop. A host registers scene builders, loads a scene,
// feeds input and steps frames; message methods, Invoke and scene loads run as in Unity.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float frameTime = 0.05f;
        internal static float time;
        public static int scene = -1;
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> components = new List<Component>();
        internal static readonly List<(MonoBehaviour target, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();
        static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        internal static bool building;
        internal static int pending = -1;

        public static void Register(int buildIndex, Action build)
        {
            scenes[buildIndex] = build;
        }

        // Destroys what was not kept with DontDestroyOnLoad, then builds and wakes the scene.
        public static void Load(int buildIndex)
        {
            pending = -1;
            foreach (GameObject go in objects.Where(o => !o.persistent).ToList()) Object.Destroy(go);
            components.RemoveAll(c => c.gameObject.destroyed);
            scene = buildIndex;
            building = true;
            try { scenes[buildIndex](); }
            finally { building = false; }
            foreach (GameObject go in objects.ToList()) if (go.activeSelf && !go.awake) Wake(go);
        }

        public static void Step()
        {
            time += frameTime;
            foreach (Component c in Live()) if (!c.started) { c.started = true; Send(c, "Start"); }
            foreach (Component c in Live()) if (c.started) Send(c, "Update");
            // time is a float sum of frames; half a frame absorbs its rounding.
            foreach (var inv in invokes.Where(i => i.at <= time + frameTime / 2).ToList())
            {
                invokes.Remove(inv);
                if (!inv.target.gameObject.destroyed) Send(inv.target, inv.method);
            }
            Input.Clear();
            if (pending >= 0) Load(pending);
        }

        // Runs a host call as Unity runs a script: an exception is printed and the frame goes on.
        public static void Guard(Action call)
        {
            try { call(); }
            catch (Exception e) { Console.WriteLine(e.InnerException ?? e); }
        }

        static List<Component> Live()
        {
            return components.Where(c => c.gameObject.activeSelf && !c.gameObject.destroyed).ToList();
        }

        internal static void Wake(GameObject go)
        {
            go.awake = true;
            foreach (Component c in go.components.ToList()) Send(c, "Awake", "OnEnable");
        }

        internal static void Send(Component c, params string[] messages)
        {
            foreach (string message in messages)
            {
                MethodInfo m = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
                if (m != null) Guard(() => m.Invoke(c, null));
            }
        }
    }
}
