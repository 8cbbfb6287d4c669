// Stand-in for the Unity engine's assets, components and services (UnityEngine): materials keep
// their properties by name, Animation, AudioSource and Camera keep what they are told (nothing is
// drawn or heard), input comes from the host, PlayerPrefs live in memory.
using System;
using System.Collections.Generic;
using System.IO;
using StbImageSharp;

namespace UnityEngine
{
    public class Shader : Object
    {
        static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();

        /// <summary>The same Shader object for the same name.</summary>
        public static Shader Find(string name)
        {
            if (!shaders.TryGetValue(name, out Shader shader)) shaders[name] = shader = new Shader { name = name };
            return shader;
        }
    }

    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

        public Material(Shader shader) { this.shader = shader; }

        public Shader shader { get; set; }

        /// <summary>The "_Color" property.</summary>
        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }

        public void SetColor(string name, Color value) => colors[name] = value;
        public Color GetColor(string name) => colors.TryGetValue(name, out Color value) ? value : default;
        public void SetFloat(string name, float value) => floats[name] = value;
        public float GetFloat(string name) => floats.TryGetValue(name, out float value) ? value : 0;
        public void SetTexture(string name, Texture value) => textures[name] = value;
        public Texture GetTexture(string name) => textures.TryGetValue(name, out Texture value) ? value : null;
    }

    public class Renderer : Component
    {
        Material[] slots = new Material[0];

        /// <summary>A copy of the slots; setting replaces them all.</summary>
        public Material[] materials { get => (Material[])slots.Clone(); set => slots = (Material[])value.Clone(); }
        public Material[] sharedMaterials => (Material[])slots.Clone();
    }

    public class MeshRenderer : Renderer { }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class Camera : Behaviour
    {
        /// <summary>The first enabled camera tagged "MainCamera", or null.</summary>
        public static Camera main => Engine.Find<Camera>(c => c.isActiveAndEnabled && c.gameObject.tag == "MainCamera");

        public float fieldOfView { get; set; } = 60;
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5;
    }

    public class AnimationClip : Object
    {
        public float length { get; set; }
    }

    public class Animation : Behaviour
    {
        public AnimationClip clip { get; set; }
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = clip != null;
        public void Stop() => isPlaying = false;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
    }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }

        /// <summary>Decodes a PNG or JPG; the texture takes the image's size.</summary>
        public bool LoadImage(byte[] data)
        {
            ImageResult image = ImageResult.FromMemory(data, ColorComponents.RedGreenBlueAlpha);
            width = image.Width;
            height = image.Height;
            return true;
        }

        public void Apply() { }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture, rect = rect };
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase { get; set; }
        public Vector2 position { get; set; }
    }

    public class Gyroscope
    {
        public bool enabled { get; set; }
        /// <summary>Set by the host, as the device's sensor would.</summary>
        public Quaternion attitude { get; set; } = Quaternion.identity;
    }

    /// <summary>Read by the scripts as in Unity; the host sets each value with the Set methods.</summary>
    public static class Input
    {
        static readonly HashSet<int> held = new HashSet<int>();
        static readonly Dictionary<int, int> pressedFrame = new Dictionary<int, int>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static Touch[] touches = new Touch[0];

        public static Gyroscope gyro { get; private set; } = new Gyroscope();
        public static int touchCount => touches.Length;

        public static Touch GetTouch(int index) => touches[index];
        public static bool GetMouseButton(int button) => held.Contains(button);
        /// <summary>True only in the frame that the button went down.</summary>
        public static bool GetMouseButtonDown(int button) => pressedFrame.TryGetValue(button, out int frame) && frame == Time.frameCount;
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0;

        /// <summary>A button pressed now counts as down in the next frame stepped.</summary>
        public static void SetMouseButton(int button, bool down)
        {
            if (down && held.Add(button)) pressedFrame[button] = Time.frameCount + 1;
            if (!down) held.Remove(button);
        }

        public static void SetAxis(string axisName, float value) => axes[axisName] = value;

        public static void SetTouches(params Touch[] current) => touches = current;

        internal static void Reset()
        {
            held.Clear();
            pressedFrame.Clear();
            axes.Clear();
            touches = new Touch[0];
            gyro = new Gyroscope();
        }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static string GetString(string key) => values.TryGetValue(key, out object value) && value is string text ? text : "";
        public static void SetString(string key, string value) => values[key] = value;
        public static int GetInt(string key) => values.TryGetValue(key, out object value) && value is int number ? number : 0;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }

    public static class Application
    {
        /// <summary>The last URL that OpenURL was given, as the phone's browser would show it.</summary>
        public static string openedURL { get; internal set; }

        public static string persistentDataPath => Path.Combine(Path.GetTempPath(), "Showroom");

        public static int loadedLevel => SceneManagement.SceneManager.GetActiveScene().buildIndex;

        public static void OpenURL(string url)
        {
            Debug.Log("Open URL: " + url);
            openedURL = url;
        }

        public static void LoadLevel(int index) => SceneManagement.SceneManager.LoadScene(index);
    }

    public static class Screen
    {
        public static int width => 1280;
        public static int height => 720;
    }

    public static class RenderSettings
    {
        public static Material skybox { get; set; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }
}
