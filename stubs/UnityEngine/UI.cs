// Stand-in for the Unity engine: UI text and images and an Animator that only keeps its parameters.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Component
    {
        readonly Dictionary<string, bool> parameters = new Dictionary<string, bool>();

        public void SetTrigger(string name) { parameters[name] = true; }
        public void ResetTrigger(string name) { parameters.Remove(name); }
        public void SetBool(string name, bool value) { parameters[name] = value; }
        public bool GetBool(string name) { return parameters.TryGetValue(name, out bool value) && value; }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
        public Sprite sprite;
        public Color color = Color.white;

        // No tween: the alpha faded to is kept at once.
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            color.a = alpha;
        }
    }
}
