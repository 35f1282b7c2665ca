// Stand-in for the Unity engine: objects, components and assets, with only what src/ calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Marks and removes a GameObject at once, where Unity waits until the end of the frame; a
        /// component passed here is left in place, where Unity would remove it.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject go)
            {
                go.destroyed = true;
                Engine.objects.Remove(go);
            }
        }

        public static void DontDestroyOnLoad(Object target)
        {
            if (target is GameObject go) go.persistent = true;
        }

        // As Unity's serializer does, public lists and arrays start empty rather than null.
        internal static void FillLists(object target)
        {
            foreach (FieldInfo f in target.GetType().GetFields())
            {
                if (f.GetValue(target) != null) continue;
                if (f.FieldType.IsArray) f.SetValue(target, Array.CreateInstance(f.FieldType.GetElementType(), 0));
                else if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(target, Activator.CreateInstance(f.FieldType));
            }
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed, persistent, awake;
        public Transform transform;
        public int layer;
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.objects.Add(this);
        }

        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(o => o.activeSelf && o.name == name);
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            FillLists(c);
            components.Add(c);
            Engine.components.Add(c);
            if (awake && activeSelf) Engine.Send(c, "Awake", "OnEnable");
            return c;
        }

        public void SetActive(bool value)
        {
            if (value == activeSelf) return;
            activeSelf = value;
            if (Engine.building) return;
            if (value && !awake) Engine.Wake(this);
            else foreach (Component c in components.ToList()) Engine.Send(c, value ? "OnEnable" : "OnDisable");
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        internal bool started;
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
    }

    public class MonoBehaviour : Component
    {
        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add((this, methodName, Engine.time + time));
        }

        public bool IsInvoking()
        {
            return Engine.invokes.Any(i => i.target == this);
        }

        public void CancelInvoke()
        {
            Engine.invokes.RemoveAll(i => i.target == this);
        }
    }

    public class ScriptableObject : Object
    {
        public static ScriptableObject CreateInstance(Type type)
        {
            ScriptableObject asset = (ScriptableObject)Activator.CreateInstance(type);
            FillLists(asset);
            return asset;
        }

        public static T CreateInstance<T>() where T : ScriptableObject
        {
            return (T)CreateInstance(typeof(T));
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class CreateAssetMenuAttribute : Attribute
    {
        public string fileName { get; set; }
        public string menuName { get; set; }
    }

    public class Sprite : Object { }

    public class WaitForSeconds
    {
        /// <summary>
        /// The seconds are ignored in this stub; Unity's WaitForSeconds holds a coroutine for that
        /// long.
        /// </summary>
        public WaitForSeconds(float seconds) { }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Application
    {
        public static bool quit { get; private set; }

        /// <summary>
        /// Only sets the flag that Program's loop checks, where Unity's Quit closes the built
        /// player.
        /// </summary>
        public static void Quit()
        {
            quit = true;
        }
    }

    public static class Random
    {
        static readonly System.Random rng = new System.Random();

        public static int Range(int minInclusive, int maxExclusive)
        {
            return maxExclusive <= minInclusive ? minInclusive : rng.Next(minInclusive, maxExclusive);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.pending = sceneBuildIndex;
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class BaseEventData { }

    public interface ISelectHandler
    {
        void OnSelect(BaseEventData eventData);
    }
}
