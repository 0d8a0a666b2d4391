// Stand-in for the Unity engine's data-holding components and assets (not Unity's code): they keep
// what the scripts set and read. Nothing is drawn and no sound is played: an AudioSource only
// records that it plays.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class Material : Object { }

    public class Font : Object
    {
        public Material material;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material sharedMaterial;
    }

    public class MeshRenderer : Renderer { }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public enum TextAnchor { MiddleCenter }

    [RequireComponent(typeof(MeshRenderer))]
    public class TextMesh : Component
    {
        public string text = string.Empty;
        public Font font;
        public int fontSize;
        public TextAnchor anchor;
        public Color color = Color.white;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        bool sonando;

        public bool isPlaying { get { return sonando; } }

        public void Play() { sonando = clip != null && enabled; }

        public void Stop() { sonando = false; }
    }

    // Its parameters go back to their defaults (the values set while its scene or prefab was
    // built) when its object becomes active again, as a Unity Animator's do.
    public class Animator : Behaviour
    {
        Dictionary<string, bool> valores = new Dictionary<string, bool>();
        Dictionary<string, bool> iniciales = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            valores[name] = value;
            if (Engine.Montando(go)) iniciales[name] = value;
        }

        internal void Reiniciar() { valores = new Dictionary<string, bool>(iniciales); }

        public bool GetBool(string name) { return valores.TryGetValue(name, out bool v) && v; }
    }
}

namespace UnityEngine.UI
{
    public class Slider : Behaviour
    {
        public float minValue;
        public float maxValue = 1f;
        float valor;

        public float value { get { return valor; } set { valor = Mathf.Clamp(value, minValue, maxValue); } }
    }

    public class Toggle : Behaviour
    {
        public bool isOn;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        // Loads at the end of the frame, from the builder the host registered (Engine.RegisterScene).
        public static void LoadScene(string sceneName) { Engine.Cargar(sceneName); }

        public static Scene GetActiveScene() { return new Scene { name = Engine.ActiveScene }; }
    }
}
