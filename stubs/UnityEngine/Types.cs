// Stand-in for the Unity engine (UnityEngine): value types, input, application, assets, renderers,
// audio, particles, cameras and the immediate-mode GUI. Where a player would see or hear
// something, it prints one line instead.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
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
        /// <summary>Host: press or release a key; takes effect at the next frame start.</summary>
        public static void SetKey(KeyCode key, bool down) { }
        /// <summary>Engine: called at the start of every frame to work out down/up edges.</summary>
        public static void NextFrame() { }
        public static void Reset() { }
        public static bool GetKey(KeyCode key) => false;
        public static bool GetKeyDown(KeyCode key) => false;
        public static bool GetKeyUp(KeyCode key) => false;
        public static bool GetKey(string name) => false;
        public static bool GetKeyDown(string name) => false;
        public static bool GetKeyUp(string name) => false;
        public static float GetAxis(string axisName) => 0;
        public static float GetAxisRaw(string axisName) => 0;
        public static bool GetButtonDown(string buttonName) => false;
        public static bool GetButton(string buttonName) => false;
        public static bool anyKey => false;
        public static bool anyKeyDown => false;
        public static Touch[] touches => default;
        public static int touchCount => 0;
    }

    public static class Application
    {
        public static string persistentDataPath => "";
        public static string streamingAssetsPath => "";
        public static string dataPath => "";
        public static void Quit() { }
        public static void CaptureScreenshot(string filename) { }
    }

    public static class Debug
    {
        public static void Log(object message) { }
        public static void LogWarning(object message) { }
        public static void LogError(object message) { }
    }

    /// <summary>Resources: what the host registered under a path, else Resources/&lt;path&gt;.json as a ScriptableObject.</summary>
    public static class Resources
    {
        public static void Register(string path, Object asset) { }
        public static Object Load(string path) => default;
        public static T Load<T>(string path) where T : Object => default;
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new() => default;
    }

    /// <summary>An asset bundle is a folder of JSON map descriptions (design.md section 4).</summary>
    public class AssetBundle : Object
    {
        public static AssetBundle LoadFromFile(string path) => default;
        public T LoadAsset<T>(string name) where T : Object => default;
    }

    public class Camera : Behaviour
    {
        public static Camera main => default;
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
        public bool enabled { get; set; } = true;
        public Material material { get; set; }
        public Material sharedMaterial { get; set; }
        public Material[] materials { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public int sortingOrder { get; set; }
    }
    public class SpriteRenderer : Renderer
    {
        public Color color { get; set; }
        public Sprite sprite { get; set; }
    }
    public class MeshRenderer : Renderer { }
    public class MeshFilter : Component
    {
        public Mesh mesh { get; set; }
        public Mesh sharedMesh { get; set; }
    }
    public class Mesh : Object { }

    public class Material : Object
    {
        public Material(Shader shader) { }
        public Material(Material source) { }
        public Color color { get; set; }
        public Shader shader { get; set; }
        public void SetColor(string name, Color value) { }
        public Color GetColor(string name) => default;
        public void SetFloat(string name, float value) { }
        public float GetFloat(string name) => 0;
        public void SetTexture(string name, Texture value) { }
        public Texture GetTexture(string name) => default;
    }
    public class Shader : Object { public static Shader Find(string name) => default; }
    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class RenderTexture : Texture { }
    public class Sprite : Object { }

    public class ParticleSystem : Component
    {
        public uint randomSeed { get; set; }
        public Color startColor { get; set; }
        public bool loop { get; set; }
        public bool playOnAwake { get; set; } = true;
        public float duration { get; set; } = 1;
        public bool isPlaying => false;
        public void Play() { }
        public void Stop() { }
        public void Clear() { }
        public void Simulate(float t) { }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool mute { get; set; }
        public bool loop { get; set; }
        public float volume { get; set; } = 1;
        public bool isPlaying => false;
        public void Play() { }
        public void Stop() { }
        public void PlayOneShot(AudioClip clip) { }
    }
    public class AudioClip : Object { }

    public static class Graphics { public static void Blit(Texture source, RenderTexture dest, Material mat) { } }
    public static class GUI { public static void Label(Rect position, string text, GUIStyle style) { } }
    public static class GUILayout
    {
        public static void Label(string text) { }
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
    public static class Analytics { public static void CustomEvent(string name, IDictionary<string, object> data) { } }
}
