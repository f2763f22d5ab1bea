// Stand-in for the Unity engine: cameras, renderers, animators, particles and sound, as plain state.
// Nothing is drawn or heard.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        /// <summary>The first enabled camera tagged MainCamera on an active scene object, else null.</summary>
        public static Camera main
        {
            get
            {
                foreach (Camera c in Engine.Find<Camera>()) if (c.enabled && c.tag == "MainCamera") return c;
                return null;
            }
        }
    }

    public class Canvas : Behaviour { }

    public class Material : Object
    {
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
        public void SetTextureOffset(string name, Vector2 offset) { offsets[name] = offset; }
        public Vector2 GetTextureOffset(string name) { return offsets.TryGetValue(name, out Vector2 v) ? v : Vector2.zero; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material[] materials = new Material[0];
    }

    public struct AnimatorStateInfo
    {
        readonly string state;
        internal AnimatorStateInfo(string state) { this.state = state; }
        public bool IsName(string name) { return state == name; }
    }

    public class Animator : Behaviour
    {
        /// <summary>Stand-in only: the state that Play made current, and the triggers set.</summary>
        public string state;
        public List<string> triggers = new List<string>();
        public void Play(string stateName) { state = stateName; }
        public void SetTrigger(string name) { triggers.Add(name); }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) { return new AnimatorStateInfo(state); }
        public void StopPlayback() { }
    }

    public class ParticleSystem : Component
    {
        public bool loop = true;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class ParticleEmitter : Component { }

    public class AudioClip : Object { }

    public class Sprite : Object { }

    public class AudioSource : Behaviour
    {
        public float pitch = 1f;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Pause() { isPlaying = false; }
        public void Stop() { isPlaying = false; }
    }

    public class CanvasGroup : Component
    {
        float value = 1f;
        /// <summary>Kept within 0..1.</summary>
        public float alpha { get { return value; } set { this.value = value < 0 ? 0 : value > 1 ? 1 : value; } }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Color color = new Color(1, 1, 1, 1);
        public Sprite sprite;
    }

    public class Slider : Behaviour
    {
        public float value;
    }

    /// <summary>On Click is a target component and a method name, as a scene file stores it.</summary>
    public class Button : Behaviour
    {
        public bool interactable = true;
        public Component onClickTarget;
        public string onClickMethod;
    }
}
