// Stand-in for the Unity engine (UnityEngine): objects, components, transforms, the frame loop,
// scenes and 2D triggers. It runs the game's scripts as the engine would; nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>What the host calls: frames, keys, scenes, registered assets, printing.</summary>
    public static class Engine
    {
        public static float fixedStep = 1f / 60f;
        /// <summary>Every line that the game and the stand-ins print goes through here.</summary>
        public static Action<string> output = Console.WriteLine;
        public static void Print(string line) { }
        /// <summary>Advanced once a frame after Invokes and coroutines, with Time.deltaTime (tweens, Spine tracks).</summary>
        public static event Action<float> tick;
        /// <summary>Set by Application.Quit.</summary>
        public static bool quitRequested;
        public static void RegisterScene(string name, Action build) { }
        /// <summary>Objects created inside this scope are assets (prefabs): outside the scene, never sent messages.</summary>
        public static IDisposable AssetScope() => null;
        /// <summary>Destroys every object, forgets scenes' objects, statics of the stand-ins, time and keys (registered scenes and assets stay).</summary>
        public static void Reset() { }
        /// <summary>Raised by Reset so that stand-ins drop their own state (tweens, Steam stats, caches).</summary>
        public static event Action resetting;
        /// <summary>Runs one frame (see design.md section 2).</summary>
        public static void Frame() { }
    }

    public class Object
    {
        public string name { get; set; }
        public static implicit operator bool(Object o) => o is not null;
        public static bool operator ==(Object x, Object y) => ReferenceEquals(x, y);
        public static bool operator !=(Object x, Object y) => !ReferenceEquals(x, y);
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => 0;
        public static T Instantiate<T>(T original) where T : Object => default;
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => default;
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object => default;
        public static void Destroy(Object obj) { }
        public static void DestroyImmediate(Object obj) { }
        public static void DontDestroyOnLoad(Object target) { }
        public static T FindObjectOfType<T>() where T : Object => default;
    }

    public class Component : Object
    {
        public Transform transform => null;
        public GameObject gameObject => null;
        public string tag { get => null; set { } }
        public T GetComponent<T>() => default;
        public T[] GetComponentsInChildren<T>() => default;
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; }
        public bool isActiveAndEnabled => false;
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time) { }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { }
        public void CancelInvoke(string methodName) { }
        public void CancelInvoke() { }
        public bool IsInvoking(string methodName) => false;
        public Coroutine StartCoroutine(IEnumerator routine) => default;
        public void StopAllCoroutines() { }
        public static void print(object message) { }
    }

    public class YieldInstruction { }
    public sealed class Coroutine : YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction { public WaitForSeconds(float seconds) { } }

    public sealed class GameObject : Object
    {
        public GameObject() { }
        public GameObject(string name) { }
        public GameObject gameObject => this;
        public Transform transform => null;
        public int layer { get; set; }
        public string tag { get; set; } = "Untagged";
        public bool activeSelf => false;
        public bool activeInHierarchy => false;
        public void SetActive(bool value) { }
        public T AddComponent<T>() where T : Component => default;
        public Component AddComponent(Type type) => null;
        public T GetComponent<T>() => default;
        public T[] GetComponentsInChildren<T>() => default;
        public T[] GetComponentsInChildren<T>(bool includeInactive) => default;
        public static GameObject FindGameObjectWithTag(string tag) => default;
        public static GameObject[] FindGameObjectsWithTag(string tag) => default;
        public static GameObject Find(string name) => default;
    }

    public class Transform : Component, IEnumerable
    {
        public Vector3 position { get; set; }
        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; }
        public Vector3 lossyScale => default;
        public Vector3 eulerAngles { get; set; }
        public Vector3 localEulerAngles { get; set; }
        public Quaternion rotation { get; set; }
        public Quaternion localRotation { get; set; }
        public Transform parent { get; set; }
        public Transform root => null;
        public int childCount => 0;
        public Transform GetChild(int index) => default;
        public Transform FindChild(string name) => default;
        public Transform Find(string name) => default;
        public void SetParent(Transform parent) { }
        public void SetParent(Transform parent, bool worldPositionStays) { }
        public IEnumerator GetEnumerator() => default;
    }

    public static class Time
    {
        public static float deltaTime => 0;
        public static float time => 0;
        public static float timeScale { get; set; } = 1;
        public static int frameCount => 0;
    }

    /// <summary>2D physics: triggers only (see design.md).</summary>
    public class Rigidbody2D : Component
    {
        public bool isKinematic { get; set; }
        public float gravityScale { get; set; }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
        public Vector2 offset { get; set; }
        public Bounds bounds => default;
    }
    public class CircleCollider2D : Collider2D { public float radius { get; set; } = 0.5f; }
    public class BoxCollider2D : Collider2D { public Vector2 size { get; set; } = Vector2.one; }
    public class EdgeCollider2D : Collider2D { public Vector2[] points { get; set; } }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene { public string name { get; internal set; } }
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { }
        public static Scene GetActiveScene() => default;
    }
}
