// Stand-in for the Unity engine: input, with a host call that sets this frame's input.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public enum KeyCode { None = 0, Escape = 27 }

    public struct Touch
    {
        public TouchPhase phase;
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        public static Touch[] touches = new Touch[0];
        static bool leftDown;
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

        public static int touchCount { get { return touches.Length; } }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && leftDown;
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return keys.Contains(key);
        }

        // For the host: the input of the next frame, cleared after it.
        public static void Feed(Vector3 position, bool press, bool touch, KeyCode key = KeyCode.None)
        {
            mousePosition = position;
            leftDown = press;
            touches = touch ? new[] { new Touch { phase = TouchPhase.Began } } : new Touch[0];
            if (key != KeyCode.None) keys.Add(key);
        }

        internal static void Clear()
        {
            leftDown = false;
            touches = new Touch[0];
            keys.Clear();
        }
    }
}
