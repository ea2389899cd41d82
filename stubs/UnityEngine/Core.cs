// Stand-in for the Unity engine (UnityEngine): objects, components, transforms, the frame loop,
// scenes and 2D triggers. It runs the game's scripts as the engine would; nothing is drawn.
// Instantiate lives in CoreInstantiate.cs, colliders and triggers in CorePhysics2D.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    /// <summary>What the host calls: frames, keys, scenes, registered assets, printing.</summary>
    public static class Engine
    {
        public static float fixedStep = 1f / 60f;
        /// <summary>Every line that the game and the stand-ins print goes through here.</summary>
        public static Action<string> output = Console.WriteLine;
        public static void Print(string line) { output(line); }
        /// <summary>Advanced once a frame after Invokes and coroutines, with Time.deltaTime (tweens, Spine tracks).</summary>
        public static event Action<float> tick;
        /// <summary>Set by Application.Quit.</summary>
        public static bool quitRequested;
        public static void RegisterScene(string name, Action build) { scenes[name] = build; }
        /// <summary>Objects created inside this scope are assets (prefabs): outside the scene, never sent messages.</summary>
        public static IDisposable AssetScope() { assetDepth++; return new Scope(); }
        /// <summary>Destroys every object, forgets scenes' objects, statics of the stand-ins, time and keys (registered scenes and assets stay).</summary>
        public static void Reset()
        {
            toDestroy.Clear();
            sceneToLoad = null;
            inFrame = loading = false;
            foreach (var g in objects.ToArray())
                if (!g.destroyed && g.transform.parentT is null && !g.IsAsset) DestroyNow(g);
            Compact();
            invokes.Clear();
            routines.Clear();
            Triggers.contacts.Clear();
            deferred.Clear();
            deferDepth = 0;
            now = 0;
            frame = 0;
            activeScene = null;
            quitRequested = false;
            Input.Reset();
            resetting?.Invoke();
        }
        /// <summary>Raised by Reset so that stand-ins drop their own state (tweens, Steam stats, caches).</summary>
        public static event Action resetting;
        /// <summary>Runs one frame: input, Start, FixedUpdate, triggers, Update, Invokes and coroutines,
        /// tweens and Spine tracks, OnGUI, then the end of the frame.</summary>
        public static void Frame()
        {
            inFrame = true;
            frame++;
            // Game time moves by exactly the fixed step each frame, and FixedUpdate below runs
            // once per frame. Unity instead runs FixedUpdate zero or more times a frame, depending
            // on how much time has passed.
            now += fixedStep;
            Input.NextFrame();
            for (int i = 0; i < components.Count; i++)
            {
                var c = components[i];
                if (c.live && !c.started) { c.started = true; Send(c, c.msgs.start); }
            }
            Phase(m => m.fixedUpdate);
            Triggers.Step();
            Phase(m => m.update);
            RunInvokes();
            RunRoutines();
            tick?.Invoke(Time.deltaTime);
            Phase(m => m.onGUI);
            ProcessDestroys();
            AudioSource.EndOfFrame();
            LoadPending();
            Compact();
            inFrame = false;
        }

        // ---- internals ----
        sealed class Scope : IDisposable
        {
            bool done;
            public void Dispose() { if (!done) { done = true; assetDepth--; } }
        }

        internal static int assetDepth;
        /// <summary>Every GameObject and Component in creation order (destroyed ones until the end of the frame).</summary>
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> components = new List<Component>();
        internal static int nextOrder;
        internal static double now;
        internal static int frame;
        internal static string activeScene;
        static bool inFrame, loading;
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static string sceneToLoad;
        static readonly List<Object> toDestroy = new List<Object>();
        static int deferDepth;
        static readonly List<Component> deferred = new List<Component>();
        const double Eps = 1e-5;

        static void Phase(Func<Messages, MethodInfo> pick)
        {
            int n = components.Count;
            for (int i = 0; i < n; i++)
            {
                var c = components[i];
                var m = pick(c.msgs);
                if (m != null && c.live && c.started) Send(c, m);
            }
        }

        static void Compact()
        {
            objects.RemoveAll(g => g.destroyed);
            components.RemoveAll(c => c.destroyed);
        }

        /// <summary>Calls a message; an exception is printed and the game goes on, as in the engine.</summary>
        internal static void Send(Component c, MethodInfo m, object[] args = null)
        {
            if (m == null) return;
            try { m.Invoke(c, args); }
            catch (TargetInvocationException e) { Report(e.InnerException); }
        }
        static void Report(Exception e) =>
            Print("exception: " + e.GetType().Name + ": " + e.Message + " (" + e.TargetSite?.DeclaringType?.Name + "." + e.TargetSite?.Name + ")");

        /// <summary>Public or private instance method of that name and parameters, most derived class first.</summary>
        internal static MethodInfo FindMethod(Type t, string name, Type[] parameters)
        {
            const BindingFlags f = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            for (; t != null && t != typeof(Object); t = t.BaseType)
            {
                var m = t.GetMethod(name, f, null, parameters, null);
                if (m != null) return m;
            }
            return null;
        }

        // ---- lifecycle ----
        internal static void Register(GameObject g)
        {
            g.order = nextOrder++;
            objects.Add(g);
        }

        internal static void Attach(Component c, GameObject g)
        {
            c.go = g;
            c.msgs = Messages.For(c.GetType());
            c.order = nextOrder++;
            g.comps.Add(c);
            components.Add(c);
            Refresh(c);
        }

        /// <summary>Sends Awake/OnEnable/OnDisable as the component's state now asks (deferred while a scene is built or a copy made).</summary>
        internal static void Refresh(Component c)
        {
            if (c.destroyed) return;
            if (deferDepth > 0)
            {
                if (!c.queued) { c.queued = true; deferred.Add(c); }
                return;
            }
            var g = c.go;
            bool active = g.activeInHierarchy && !g.IsAsset;
            if (!active) c.routineGen++;
            if (active && !c.awoken)
            {
                c.awoken = true;
                Send(c, c.msgs.awake);
                if (c.destroyed) return;
                active = g.activeInHierarchy && !g.IsAsset;
            }
            bool live = active && (c is not Behaviour b || b.enabled);
            if (live == c.live) return;
            c.live = live;
            Send(c, live ? c.msgs.onEnable : c.msgs.onDisable);
        }

        internal static void RefreshTree(GameObject g)
        {
            foreach (var c in g.comps.ToArray()) Refresh(c);
            foreach (var t in g.transform.children.ToArray()) RefreshTree(t.go);
        }

        internal static void BeginDefer() { deferDepth++; }
        internal static void EndDefer()
        {
            if (--deferDepth > 0) return;
            var list = deferred.ToArray();
            deferred.Clear();
            Array.Sort(list, (a, b) => a.order.CompareTo(b.order));
            foreach (var c in list) c.queued = false;
            foreach (var c in list) Refresh(c);
        }

        // ---- destruction ----
        internal static void Destroy(Object o)
        {
            if (!Object.Dead(o)) toDestroy.Add(o);
        }

        internal static void DestroyNow(Object o)
        {
            if (Object.Dead(o)) return;
            if (o is GameObject g)
            {
                DestroyTree(g);
                g.transform.parentT?.children.Remove(g.transform);
            }
            else if (o is Component c)
            {
                DestroyComponent(c);
                c.go.comps.Remove(c);
            }
            else o.destroyed = true;
        }

        static void DestroyTree(GameObject g)
        {
            foreach (var c in g.comps.ToArray()) DestroyComponent(c);
            g.destroyed = true;
            foreach (var t in g.transform.children.ToArray()) DestroyTree(t.go);
        }

        static void DestroyComponent(Component c)
        {
            if (c.destroyed) return;
            if (c.live) { c.live = false; Send(c, c.msgs.onDisable); }
            if (c.awoken) Send(c, c.msgs.onDestroy);
            c.destroyed = true;
            c.live = false;
            c.routineGen++;
        }

        static void ProcessDestroys()
        {
            while (toDestroy.Count > 0)
            {
                var list = toDestroy.ToArray();
                toDestroy.Clear();
                foreach (var o in list) DestroyNow(o);
            }
        }

        // ---- scenes ----
        internal static void LoadScene(string name)
        {
            // An unknown scene name throws here. Unity only logs an error and goes on without
            // loading anything.
            if (!scenes.ContainsKey(name)) throw new ArgumentException("unknown scene: " + name);
            sceneToLoad = name;
            if (!inFrame && !loading) LoadPending();
        }

        static void LoadPending()
        {
            while (sceneToLoad != null)
            {
                string name = sceneToLoad;
                sceneToLoad = null;
                loading = true;
                foreach (var g in objects.ToArray())
                    if (!g.destroyed && g.transform.parentT is null && !g.persistent && !g.IsAsset) DestroyNow(g);
                activeScene = name;
                Print("scene: " + name);
                BeginDefer();
                scenes[name]();
                EndDefer();
                loading = false;
                ProcessDestroys();
            }
        }

        // ---- Invoke ----
        sealed class Invocation
        {
            public MonoBehaviour owner;
            public string name;
            public MethodInfo method;
            public double due;
            public float rate;
            public bool dead;
            public int seq;
        }
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly Dictionary<(Type, string), MethodInfo> invokeMethods = new Dictionary<(Type, string), MethodInfo>();
        static int invokeSeq;

        internal static void AddInvoke(MonoBehaviour owner, string name, float delay, float rate)
        {
            var key = (owner.GetType(), name);
            if (!invokeMethods.TryGetValue(key, out var m))
                invokeMethods[key] = m = FindMethod(owner.GetType(), name, Type.EmptyTypes);
            if (m == null) { Print("error: Trying to Invoke method: " + owner.GetType().Name + "." + name + " couldn't be called."); return; }
            invokes.Add(new Invocation { owner = owner, name = name, method = m, due = now + delay, rate = rate, seq = invokeSeq++ });
        }

        internal static void CancelInvokes(MonoBehaviour owner, string name)
        {
            foreach (var i in invokes)
                if (i.owner == (object)owner && (name == null || i.name == name)) i.dead = true;
        }

        internal static bool IsInvoking(MonoBehaviour owner, string name)
        {
            foreach (var i in invokes)
                if (!i.dead && i.owner == (object)owner && i.name == name) return true;
            return false;
        }

        static void RunInvokes()
        {
            var batch = new List<Invocation>();
            foreach (var i in invokes) if (!i.dead && i.due <= now + Eps) batch.Add(i);
            batch.Sort((a, b) => a.due != b.due ? a.due.CompareTo(b.due) : a.seq.CompareTo(b.seq));
            foreach (var i in batch)
            {
                while (!i.dead && i.due <= now + Eps)
                {
                    if (Object.Dead(i.owner)) { i.dead = true; break; }
                    if (i.rate < 0) i.dead = true;
                    else i.due = i.rate > 0 ? i.due + i.rate : now + fixedStep / 2;
                    if (i.owner.go.activeInHierarchy) Send(i.owner, i.method);
                }
            }
            invokes.RemoveAll(i => i.dead);
        }

        // ---- coroutines ----
        static readonly List<Coroutine> routines = new List<Coroutine>();

        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { owner = owner, gen = owner.routineGen };
            co.stack.Push(routine);
            // The first step runs even when the owner or its GameObject is inactive. Unity refuses
            // to start a coroutine on an inactive GameObject and logs an error instead.
            Step(co);
            if (!co.done) routines.Add(co);
            return co;
        }

        /// <summary>Runs the coroutine to its next yield.</summary>
        static void Step(Coroutine co)
        {
            while (co.stack.Count > 0)
            {
                var top = co.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Report(e); break; }
                if (!more) { co.stack.Pop(); continue; }
                if (top.Current is IEnumerator sub) { co.stack.Push(sub); continue; }
                co.wakeFrame = frame + 1;
                // Any other yielded value, including a Coroutine returned by StartCoroutine, waits
                // just one frame here. In Unity, yielding a Coroutine waits until that coroutine
                // has finished.
                co.wake = top.Current is WaitForSeconds w ? now + w.seconds : 0;
                return;
            }
            co.done = true;
        }

        static void RunRoutines()
        {
            int n = routines.Count;
            for (int i = 0; i < n; i++)
            {
                var co = routines[i];
                if (co.done) continue;
                var o = co.owner;
                if (Object.Dead(o) || o.routineGen != co.gen || !o.go.activeInHierarchy) co.done = true;
                else if (frame >= co.wakeFrame && now + Eps >= co.wake) Step(co);
            }
            routines.RemoveAll(co => co.done);
        }
    }

    /// <summary>The engine messages a component type declares (cached per type).</summary>
    internal sealed class Messages
    {
        /// <summary>
        /// No LateUpdate, OnTriggerStay2D or collision messages are looked up, so such methods in a
        /// script are never called in this stub. Unity sends them each frame or on contact.
        /// </summary>
        internal MethodInfo awake, onEnable, onDisable, onDestroy, start, update, fixedUpdate, onGUI, triggerEnter, triggerExit;
        static readonly Dictionary<Type, Messages> cache = new Dictionary<Type, Messages>();

        internal static Messages For(Type t)
        {
            if (cache.TryGetValue(t, out var m)) return m;
            MethodInfo F(string name) => Engine.FindMethod(t, name, Type.EmptyTypes);
            var trigger = new[] { typeof(Collider2D) };
            m = new Messages
            {
                awake = F("Awake"), onEnable = F("OnEnable"), onDisable = F("OnDisable"), onDestroy = F("OnDestroy"),
                start = F("Start"), update = F("Update"), fixedUpdate = F("FixedUpdate"), onGUI = F("OnGUI"),
                triggerEnter = Engine.FindMethod(t, "OnTriggerEnter2D", trigger),
                triggerExit = Engine.FindMethod(t, "OnTriggerExit2D", trigger),
            };
            return cache[t] = m;
        }
    }

    public class Object
    {
        string _name;
        internal bool destroyed;
        /// <summary>A component's name is its object's name.</summary>
        public string name
        {
            get => this is Component c && c.go is not null ? c.go.name : _name;
            set { if (this is Component c && c.go is not null) c.go.name = value; else _name = value; }
        }
        internal static bool Dead(Object o) => o is null || o.destroyed;
        public static implicit operator bool(Object o) => !Dead(o);
        /// <summary>A destroyed object equals null.</summary>
        public static bool operator ==(Object x, Object y) => x is null || y is null ? Dead(x) && Dead(y) : ReferenceEquals(x, y);
        public static bool operator !=(Object x, Object y) => !(x == y);
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => RuntimeHelpers.GetHashCode(this);
        public static T Instantiate<T>(T original) where T : Object => Cloner.Clone(original, false, default, default, null);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => Cloner.Clone(original, true, position, rotation, null);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object => Cloner.Clone(original, true, position, rotation, parent);
        /// <summary>At the end of the frame.</summary>
        public static void Destroy(Object obj) { Engine.Destroy(obj); }
        public static void DestroyImmediate(Object obj) { Engine.DestroyNow(obj); }
        public static void DontDestroyOnLoad(Object target)
        {
            var g = target as GameObject ?? ((Component)target).go;
            g.transform.root.go.persistent = true;
        }
        public static T FindObjectOfType<T>() where T : Object
        {
            if (typeof(T) == typeof(GameObject))
            {
                foreach (var g in Engine.objects) if (g.InScene) return g as T;
                return null;
            }
            foreach (var c in Engine.components)
                if (c is T t && !c.destroyed && c.go.InScene) return t;
            return null;
        }
    }

    public class Component : Object
    {
        internal GameObject go;
        internal Messages msgs;
        internal int order, routineGen;
        internal bool awoken, started, live, queued;
        public Transform transform => go.transform;
        public GameObject gameObject => go;
        public string tag { get => go.tag; set => go.tag = value; }
        public T GetComponent<T>() => go.GetComponent<T>();
        public T[] GetComponentsInChildren<T>() => go.GetComponentsInChildren<T>(false);
    }

    public class Behaviour : Component
    {
        bool _enabled = true;
        public bool enabled
        {
            get => _enabled;
            set { if (_enabled == value) return; _enabled = value; Engine.Refresh(this); }
        }
        public bool isActiveAndEnabled => _enabled && !destroyed && go.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time, -1); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.AddInvoke(this, methodName, time, repeatRate); }
        public void CancelInvoke(string methodName) { Engine.CancelInvokes(this, methodName); }
        public void CancelInvoke() { Engine.CancelInvokes(this, null); }
        public bool IsInvoking(string methodName) => Engine.IsInvoking(this, methodName);
        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartRoutine(this, routine);
        public void StopAllCoroutines() { routineGen++; }
        public static void print(object message) { Engine.Print(message?.ToString() ?? "Null"); }
    }

    public class YieldInstruction { }
    /// <summary>A running coroutine: a stack of enumerators (nested ones run inside).</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal Component owner;
        internal int gen, wakeFrame;
        internal double wake;
        internal bool done;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
    }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> comps = new List<Component>();
        internal bool active = true, assetFlag, persistent;
        internal int order;
        readonly Transform _transform = new Transform();
        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            assetFlag = Engine.assetDepth > 0;
            Engine.Register(this);
            Engine.Attach(_transform, this);
        }
        /// <summary>Created inside an asset scope, or under such an object.</summary>
        internal bool IsAsset => assetFlag || (_transform.parentT is not null && _transform.parentT.go.IsAsset);
        internal bool InScene => !destroyed && activeInHierarchy && !IsAsset;
        public GameObject gameObject => this;
        public Transform transform => _transform;
        public int layer { get; set; }
        public string tag { get; set; } = "Untagged";
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (_transform.parentT is null || _transform.parentT.go.activeInHierarchy);
        public void SetActive(bool value)
        {
            if (active == value || destroyed) return;
            active = value;
            Engine.RefreshTree(this);
        }
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            Engine.Attach(c, this);
            return c;
        }
        public T GetComponent<T>()
        {
            foreach (var c in comps) if (c is T t) return t;
            return default;
        }
        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
        /// <summary>Self first, then depth-first.</summary>
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var list = new List<T>();
            if (includeInactive || activeInHierarchy) Collect(this, includeInactive, list);
            return list.ToArray();
        }
        static void Collect<T>(GameObject g, bool includeInactive, List<T> list)
        {
            foreach (var c in g.comps) if (c is T t) list.Add(t);
            foreach (var child in g._transform.children)
                if (includeInactive || child.go.active) Collect(child.go, includeInactive, list);
        }
        public static GameObject FindGameObjectWithTag(string tag)
        {
            // A tag that no object carries gives null here, even if the tag was never defined, and
            // FindGameObjectsWithTag below gives an empty array. Unity throws for an undefined tag
            // in both calls.
            foreach (var g in Engine.objects) if (g.tag == tag && g.InScene) return g;
            return null;
        }
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            var list = new List<GameObject>();
            foreach (var g in Engine.objects) if (g.tag == tag && g.InScene) list.Add(g);
            return list.ToArray();
        }
        public static GameObject Find(string name)
        {
            // The name is compared whole, so a path such as "Parent/Child" finds nothing here.
            // Unity's GameObject.Find follows such a path down the hierarchy.
            foreach (var g in Engine.objects) if (g.name == name && g.InScene) return g;
            return null;
        }
    }

    /// <summary>Local position, rotation and scale; world values apply the parents' ones.</summary>
    public class Transform : Component, IEnumerable
    {
        internal Transform parentT;
        internal readonly List<Transform> children = new List<Transform>();
        internal Vector3 lp, ls = Vector3.one;
        internal Quaternion lr = Quaternion.identity;

        static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);
        static Vector3 Divide(Vector3 a, Vector3 b) =>
            new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z);

        public Vector3 position
        {
            get => parentT is null ? lp : parentT.position + parentT.rotation * Vector3.Scale(parentT.lossyScale, lp);
            set => lp = parentT is null ? value : Divide(Inverse(parentT.rotation) * (value - parentT.position), parentT.lossyScale);
        }
        public Vector3 localPosition { get => lp; set => lp = value; }
        public Vector3 localScale { get => ls; set => ls = value; }
        public Vector3 lossyScale => parentT is null ? ls : Vector3.Scale(parentT.lossyScale, ls);
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 localEulerAngles { get => lr.eulerAngles; set => lr = Quaternion.Euler(value); }
        public Quaternion rotation
        {
            get => parentT is null ? lr : parentT.rotation * lr;
            set => lr = parentT is null ? value : Inverse(parentT.rotation) * value;
        }
        public Quaternion localRotation { get => lr; set => lr = value; }
        public Transform parent { get => parentT; set => SetParent(value, true); }
        public Transform root
        {
            get
            {
                var t = this;
                while (t.parentT is not null) t = t.parentT;
                return t;
            }
        }
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public Transform FindChild(string name) => Find(name);
        /// <summary>A direct child by name.</summary>
        public Transform Find(string name)
        {
            // A name containing a slash is not split into a path here, so it matches only a child
            // literally named that way. Unity's Transform.Find walks the path through
            // grandchildren.
            foreach (var t in children) if (t.go.name == name) return t;
            return null;
        }
        public void SetParent(Transform parent) { SetParent(parent, true); }
        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if (ReferenceEquals(parent, parentT)) return;
            Vector3 wp = position, ws = lossyScale;
            Quaternion wr = rotation;
            parentT?.children.Remove(this);
            parentT = parent;
            parent?.children.Add(this);
            if (worldPositionStays)
            {
                position = wp;
                rotation = wr;
                ls = parent is null ? ws : Divide(ws, parent.lossyScale);
            }
            Engine.RefreshTree(go);
        }
        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();
    }

    public static class Time
    {
        /// <summary>
        /// This is always the fixed step, whatever timeScale holds, so a timeScale of 0 pauses
        /// nothing: Time.time, Invoke and WaitForSeconds keep advancing. In Unity, scaled deltaTime
        /// and time stop while timeScale is 0.
        /// </summary>
        public static float deltaTime => Engine.fixedStep;
        /// <summary>Game seconds since the start (or Engine.Reset), advanced at each frame start.</summary>
        public static float time => (float)Engine.now;
        public static float timeScale { get; set; } = 1;
        public static int frameCount => Engine.frame;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene { public string name { get; internal set; } }
    public static class SceneManager
    {
        /// <summary>At the end of the current frame (at once when called outside a frame).</summary>
        public static void LoadScene(string sceneName) { Engine.LoadScene(sceneName); }
        public static Scene GetActiveScene() => new Scene { name = Engine.activeScene };
    }
}
