// Stand-in for the Unity engine (UnityEngine): screen, input, application, debug log, renderers,
// materials, audio, particles, cameras, the immediate-mode GUI and analytics (assets are in
// TypesAssets.cs). Where a player would see or hear something, it prints one line instead.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// Fixed at 1920 by 1080; Unity reports the real size of the screen or window.
    /// </summary>
    public static class Screen { public static int width => 1920; public static int height => 1080; }

    /// <summary>Key codes, with the names Unity gives them.</summary>
    public enum KeyCode
    {
        None, Backspace, Tab, Return, Escape, Space,
        Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow, DownArrow, RightArrow, LeftArrow,
        F1, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
        KeypadEnter, LeftShift, RightShift, LeftControl, RightControl
    }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public struct Touch
    {
        public int fingerId => 0;
        public TouchPhase phase => default;
        public int tapCount => 0;
        public Vector2 position => default;
    }

    /// <summary>Keyboard state, set by the host through SetKey; edges are taken at each frame start.</summary>
    public static class Input
    {
        static readonly int count = Enum.GetValues<KeyCode>().Length;
        static bool[] wanted = new bool[count], current = new bool[count], previous = new bool[count];
        static readonly Dictionary<string, KeyCode> names = new Dictionary<string, KeyCode>
        {
            ["left"] = KeyCode.LeftArrow, ["right"] = KeyCode.RightArrow, ["up"] = KeyCode.UpArrow, ["down"] = KeyCode.DownArrow,
            ["escape"] = KeyCode.Escape, ["return"] = KeyCode.Return, ["enter"] = KeyCode.KeypadEnter, ["space"] = KeyCode.Space,
            ["backspace"] = KeyCode.Backspace, ["tab"] = KeyCode.Tab, ["left shift"] = KeyCode.LeftShift,
            ["right shift"] = KeyCode.RightShift, ["left ctrl"] = KeyCode.LeftControl, ["right ctrl"] = KeyCode.RightControl,
        };

        static Input()
        {
            for (int i = 0; i < 26; i++) names[((char)('a' + i)).ToString()] = KeyCode.A + i;
            for (int i = 0; i < 10; i++) names[i.ToString()] = KeyCode.Alpha0 + i;
            for (int i = 1; i <= 12; i++) names["f" + i] = KeyCode.F1 + i - 1;
            Engine.resetting += Reset;
        }

        /// <summary>Host: press or release a key; takes effect at the next frame start.</summary>
        public static void SetKey(KeyCode key, bool down) { wanted[(int)key] = down; }
        /// <summary>Engine: called at the start of every frame to work out down/up edges.</summary>
        public static void NextFrame()
        {
            (previous, current) = (current, previous);
            Array.Copy(wanted, current, count);
        }
        public static void Reset()
        {
            Array.Clear(wanted);
            Array.Clear(current);
            Array.Clear(previous);
        }

        public static bool GetKey(KeyCode key) => current[(int)key];
        public static bool GetKeyDown(KeyCode key) => current[(int)key] && !previous[(int)key];
        public static bool GetKeyUp(KeyCode key) => !current[(int)key] && previous[(int)key];
        /// <summary>
        /// An unknown key name throws KeyNotFoundException from the dictionary; Unity throws
        /// ArgumentException for a key name it does not know.
        /// </summary>
        public static bool GetKey(string name) => GetKey(names[name]);
        public static bool GetKeyDown(string name) => GetKeyDown(names[name]);
        public static bool GetKeyUp(string name) => GetKeyUp(names[name]);

        /// <summary>No smoothing: -1, 0 or 1 from the arrow keys.</summary>
        public static float GetAxis(string axisName) => GetAxisRaw(axisName);
        public static float GetAxisRaw(string axisName) => axisName switch
        {
            "Horizontal" => (GetKey(KeyCode.RightArrow) ? 1 : 0) - (GetKey(KeyCode.LeftArrow) ? 1 : 0),
            "Vertical" => (GetKey(KeyCode.UpArrow) ? 1 : 0) - (GetKey(KeyCode.DownArrow) ? 1 : 0),
            _ => throw new ArgumentException("Input Axis " + axisName + " is not setup"),
        };

        static KeyCode[] ButtonKeys(string buttonName) => buttonName switch
        {
            "Submit" => new[] { KeyCode.Return, KeyCode.KeypadEnter },
            "Cancel" => new[] { KeyCode.Escape },
            _ => throw new ArgumentException("Input Button " + buttonName + " is not setup"),
        };
        public static bool GetButtonDown(string buttonName) => Array.Exists(ButtonKeys(buttonName), GetKeyDown);
        public static bool GetButton(string buttonName) => Array.Exists(ButtonKeys(buttonName), GetKey);

        public static bool anyKey => Array.IndexOf(current, true) >= 0;
        public static bool anyKeyDown
        {
            get
            {
                for (int i = 0; i < count; i++) if (current[i] && !previous[i]) return true;
                return false;
            }
        }
        public static Touch[] touches => Array.Empty<Touch>();
        public static int touchCount => 0;
    }

    public static class Application
    {
        /// <summary>The folder named by GAME_DATA_DIR, else one under the user's local data folder; created if missing.</summary>
        public static string persistentDataPath
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
                if (string.IsNullOrEmpty(dir))
                    dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "graveyard-snake");
                Directory.CreateDirectory(dir);
                return dir;
            }
        }
        public static string streamingAssetsPath => Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
        public static string dataPath => AppContext.BaseDirectory;
        public static void Quit()
        {
            Engine.Print("quit");
            Engine.quitRequested = true;
        }

        /// <summary>A 1x1 black PNG: there is no picture to take.</summary>
        static readonly byte[] blankPng =
        {
            0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A, 0x00, 0x00, 0x00, 0x0D, 0x49, 0x48, 0x44, 0x52,
            0x00, 0x00, 0x00, 0x01, 0x00, 0x00, 0x00, 0x01, 0x08, 0x00, 0x00, 0x00, 0x00, 0x3A, 0x7E, 0x9B,
            0x55, 0x00, 0x00, 0x00, 0x0A, 0x49, 0x44, 0x41, 0x54, 0x78, 0x9C, 0x63, 0x60, 0x00, 0x00, 0x00,
            0x02, 0x00, 0x01, 0x48, 0xAF, 0xA4, 0x71, 0x00, 0x00, 0x00, 0x00, 0x49, 0x45, 0x4E, 0x44, 0xAE,
            0x42, 0x60, 0x82,
        };
        public static void CaptureScreenshot(string filename)
        {
            // The file is written at once, as the call runs; Unity writes the screenshot after the
            // frame has been rendered.
            File.WriteAllBytes(filename, blankPng);
            Engine.Print("screenshot: " + filename);
        }
    }

    public static class Debug
    {
        static string Text(object message) => message?.ToString() ?? "Null";
        public static void Log(object message) { Engine.Print(Text(message)); }
        public static void LogWarning(object message) { Engine.Print("warning: " + Text(message)); }
        public static void LogError(object message) { Engine.Print("error: " + Text(message)); }
    }

    public class Camera : Behaviour
    {
        /// <summary>The Camera on the first active scene object tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
                {
                    Camera cam = go.GetComponent<Camera>();
                    // An attached but disabled Camera is still returned here; Unity's Camera.main
                    // only considers enabled cameras.
                    if (cam != null) return cam;
                }
                return null;
            }
        }
        public float orthographicSize { get; set; }
        public Color backgroundColor { get; set; }
    }

    public class Light : Behaviour
    {
        public float intensity { get; set; } = 1;
        public Color color { get; set; }
        public float range { get; set; }
    }

    public class Renderer : Component
    {
        Material own;
        bool on = true;
        /// <summary>A scene renderer that is switched on prints <c>shown: &lt;object name&gt;</c>: that is when a player sees it appear.</summary>
        public bool enabled
        {
            get => on;
            set
            {
                if (value && !on && InScene) Engine.Print("shown: " + name);
                on = value;
            }
        }
        internal bool InScene => gameObject != null && gameObject.InScene;
        /// <summary>This renderer's own material, made on first use from sharedMaterial (or the default sprite shader).
        /// A copied renderer still points at the original's material, which is owned by the original, so it makes its own.</summary>
        public Material material
        {
            get
            {
                if (own is null || !ReferenceEquals(own.owner, this))
                {
                    Material source = own ?? sharedMaterial;
                    // The copy keeps the source's name unchanged; Unity names an instantiated
                    // material after its source with " (Instance)" added.
                    own = source is null ? new Material(Shader.Find("Sprites/Default")) : new Material(source);
                    own.owner = this;
                }
                return own;
            }
            set
            {
                own = value;
                if (value is not null) value.owner = this;
            }
        }
        public Material sharedMaterial { get; set; }
        /// <summary>
        /// The getter always returns one material, and the setter keeps only the first element.
        /// Unity returns and assigns every material of the renderer.
        /// </summary>
        public Material[] materials { get => new[] { material }; set => material = value[0]; }
        public string sortingLayerName { get; set; } = "Default";
        public int sortingOrder { get; set; }
    }
    public class SpriteRenderer : Renderer
    {
        Color tint = Color.white;
        /// <summary>A switched-on scene sprite whose alpha goes from 0 to above 0 prints <c>shown: &lt;object name&gt;</c>.</summary>
        public Color color
        {
            get => tint;
            set
            {
                if (tint.a <= 0 && value.a > 0 && Seen) Engine.Print("shown: " + name);
                tint = value;
            }
        }
        public Sprite sprite { get; set; }
        internal bool Seen => enabled && InScene;
    }
    public class MeshRenderer : Renderer { }
    public class MeshFilter : Component
    {
        public Mesh mesh { get; set; }
        public Mesh sharedMesh { get; set; }
    }
    public class Mesh : Object { }

    /// <summary>Named shader properties kept in dictionaries; color is "_Color".</summary>
    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color> { ["_Color"] = Color.white };
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        /// <summary>The renderer whose own material this is (see Renderer.material).</summary>
        internal Renderer owner;

        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source)
        {
            shader = source.shader;
            name = source.name;
            colors = new Dictionary<string, Color>(source.colors);
            floats = new Dictionary<string, float>(source.floats);
            textures = new Dictionary<string, Texture>(source.textures);
        }
        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
        public Shader shader { get; set; }
        public void SetColor(string name, Color value) { colors[name] = value; }
        public Color GetColor(string name) => colors.GetValueOrDefault(name);
        public void SetFloat(string name, float value) { floats[name] = value; }
        public float GetFloat(string name) => floats.GetValueOrDefault(name);
        public void SetTexture(string name, Texture value) { textures[name] = value; }
        public Texture GetTexture(string name) => textures.GetValueOrDefault(name);
    }
    public class Shader : Object
    {
        static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();
        public static Shader Find(string name)
        {
            // An unknown name makes and caches a new shader, so this never returns null; Unity's
            // Shader.Find returns null when no shader has that name.
            if (!shaders.TryGetValue(name, out Shader shader)) shaders[name] = shader = new Shader { name = name };
            return shader;
        }
    }
    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class RenderTexture : Texture { }
    public class Sprite : Object { }

    /// <summary>Emits nothing; keeps only whether it is playing, on the clock of Time.time.</summary>
    public class ParticleSystem : Component
    {
        bool playing;
        float startedAt;   // Time.time at which the clock read 0
        float simulated;   // time simulated while stopped, taken over by the next Play
        public uint randomSeed { get; set; }
        public Color startColor { get; set; }
        public bool loop { get; set; }
        public bool playOnAwake { get; set; } = true;
        public float duration { get; set; } = 1;
        public bool isPlaying => playing && (loop || Time.time - startedAt < duration);

        void Awake() { if (playOnAwake) Play(); }
        public void Play()
        {
            playing = true;
            startedAt = Time.time - simulated;
            simulated = 0;
        }
        public void Stop() { playing = false; simulated = 0; }
        /// <summary>
        /// Clear stops the system here; in Unity, Clear only removes existing particles and leaves
        /// a playing system playing.
        /// </summary>
        public void Clear() { Stop(); }
        public void Simulate(float t)
        {
            if (playing) startedAt -= t;
            else simulated += t;
        }
    }

    /// <summary>Prints "sound: &lt;clip name&gt;" where a sound would be heard: PlayOneShot at once, Play at the end of
    /// the frame if the source still exists, plays and is not muted then.</summary>
    public class AudioSource : Behaviour
    {
        static readonly List<AudioSource> started = new List<AudioSource>();
        static AudioSource() { Engine.resetting += started.Clear; }
        internal static void EndOfFrame()
        {
            var list = started.ToArray();
            started.Clear();
            foreach (var s in list) if (s != null && s.playing) s.Sound(s.clip);
        }
        bool playing;
        public AudioClip clip { get; set; }
        public bool mute { get; set; }
        public bool loop { get; set; }
        public float volume { get; set; } = 1;
        public bool playOnAwake { get; set; } = true;
        public bool isPlaying => playing;
        void Awake() { if (playOnAwake) Play(); }
        public void Play()
        {
            if (clip == null) return;
            playing = true;
            if (!started.Contains(this)) started.Add(this);
        }
        public void Stop() { playing = false; }
        public void PlayOneShot(AudioClip clip) { if (clip != null) Sound(clip); }
        void Sound(AudioClip c) { if (!mute) Engine.Print("sound: " + c.name); }
    }
    public class AudioClip : Object { }

    public static class Graphics { public static void Blit(Texture source, RenderTexture dest, Material mat) { } }
    public static class GUI { public static void Label(Rect position, string text, GUIStyle style) { } }
    public static class GUILayout
    {
        public static void Label(string text) { }
        /// <summary>
        /// It never reports a click, so code behind a GUILayout.Button never runs; in Unity, it
        /// returns true in the frame the button is clicked.
        /// </summary>
        public static bool Button(string text) => false;
        public static void Space(float pixels) { }
        public static void BeginArea(Rect screenRect) { }
        public static void EndArea() { }
    }
    public class GUIStyle
    {
        public GUIStyleState normal { get; set; } = new GUIStyleState();
        public int fontSize { get; set; }
        public TextAnchor alignment { get; set; }
    }
    public class GUIStyleState { public Color textColor { get; set; } }
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
    public class GUITexture : Behaviour { }

    [AttributeUsage(AttributeTargets.Field)] public sealed class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
}

namespace UnityEngine.Analytics
{
    /// <summary>Prints "analytics: &lt;name&gt; k1=v1 k2=v2" instead of sending the event.</summary>
    public static class Analytics
    {
        public static void CustomEvent(string name, IDictionary<string, object> data)
        {
            var line = new StringBuilder("analytics: " + name);
            foreach (var pair in data) line.Append(' ').Append(pair.Key).Append('=').Append(Convert.ToString(pair.Value, CultureInfo.InvariantCulture));
            Engine.Print(line.ToString());
        }
    }
}
