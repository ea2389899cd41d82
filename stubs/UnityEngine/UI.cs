// Stand-in for Unity's UI (UnityEngine.UI, UnityEngine.EventSystems, UnityEngine.Events):
// texts, images, selectables and buttons, keyboard navigation, the event system and its input
// module, UnityEvent persistent calls and EventTrigger entries.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    /// <summary>One persistent call: a method on a target object, with an optional object argument.</summary>
    [Serializable]
    public class PersistentCall
    {
        public Object target;
        public string methodName;
        public Object argument;
    }

    public class UnityEvent
    {
        // Plain fields, so that Instantiate repoints the targets into the copy.
        public List<PersistentCall> persistentCalls = new List<PersistentCall>();
        List<UnityAction> runtimeCalls = new List<UnityAction>();

        public void AddPersistentListener(Object target, string methodName, Object argument = null)
        {
            persistentCalls.Add(new PersistentCall { target = target, methodName = methodName, argument = argument });
        }

        public void AddListener(UnityAction call) { runtimeCalls.Add(call); }

        public void Invoke()
        {
            foreach (PersistentCall call in persistentCalls)
            {
                if (call.target == null) continue; // destroyed or missing
                int count = call.argument is null ? 0 : 1;
                MethodInfo method = FindMethod(call.target.GetType(), call.methodName, count);
                if (method == null)
                    throw new MissingMethodException(call.target.GetType().Name, call.methodName);
                object[] args = count == 0 ? null : new object[] { Convert(call.argument, method.GetParameters()[0].ParameterType) };
                method.Invoke(call.target, args);
            }
            foreach (UnityAction call in runtimeCalls.ToArray()) call();
        }

        static MethodInfo FindMethod(Type type, string name, int parameterCount)
        {
            for (; type != null; type = type.BaseType)
                foreach (MethodInfo m in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length == parameterCount) return m;
            return null;
        }

        // A component stands for its GameObject and a GameObject for its component of the wanted type.
        static object Convert(Object argument, Type wanted)
        {
            if (wanted == typeof(GameObject) && argument is Component c) return c.gameObject;
            if (typeof(Component).IsAssignableFrom(wanted) && argument is GameObject go)
                return go.comps.Find(wanted.IsInstanceOfType);
            return argument;
        }
    }
}

namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour { }

    public enum EventTriggerType { PointerEnter, PointerExit, PointerDown, PointerUp, PointerClick, Drag, Drop, Scroll, UpdateSelected, Select, Deselect, Move, InitializePotentialDrag, BeginDrag, EndDrag, Submit, Cancel }

    public class EventTrigger : MonoBehaviour
    {
        public class Entry
        {
            public EventTriggerType eventID;
            public UnityEngine.Events.UnityEvent callback = new UnityEngine.Events.UnityEvent();
        }
        public List<Entry> triggers = new List<Entry>();

        /// <summary>Host: adds an entry that calls target.method(argument).</summary>
        public void Add(EventTriggerType type, Object target, string methodName, Object argument = null)
        {
            Entry entry = new Entry { eventID = type };
            entry.callback.AddPersistentListener(target, methodName, argument);
            triggers.Add(entry);
        }

        /// <summary>Invokes every entry of that type.</summary>
        public void Send(EventTriggerType type)
        {
            for (int i = 0; i < triggers.Count; i++)
                if (triggers[i].eventID == type) triggers[i].callback.Invoke();
        }

        /// <summary>Sends the event to the EventTrigger of go, if go is alive and has one.</summary>
        internal static void SendTo(GameObject go, EventTriggerType type)
        {
            if (go == null) return;
            EventTrigger trigger = go.GetComponent<EventTrigger>();
            if (trigger != null) trigger.Send(type);
        }
    }

    public class EventSystem : UIBehaviour
    {
        static EventSystem() { Engine.resetting += () => current = null; }

        /// <summary>The last enabled event system.</summary>
        public static EventSystem current { get; set; }
        public bool sendNavigationEvents { get; set; } = true;
        public GameObject firstSelectedGameObject { get; set; }
        GameObject selected;
        public GameObject currentSelectedGameObject => selected == null ? null : selected;

        public void SetSelectedGameObject(GameObject go)
        {
            if (go == selected) return;
            EventTrigger.SendTo(selected, EventTriggerType.Deselect);
            selected = go;
            if (go != null) Engine.Print("selected: " + go.name);
            EventTrigger.SendTo(go, EventTriggerType.Select);
        }

        void OnEnable() { current = this; }
        void OnDisable() { if (current == this) current = null; }
        void Start() { if (firstSelectedGameObject != null) SetSelectedGameObject(firstSelectedGameObject); }

        void Update()
        {
            if (current != this) return;
            BaseInputModule module = GetComponent<BaseInputModule>();
            if (module != null) module.Process();
        }
    }

    public abstract class BaseInputModule : UIBehaviour
    {
        protected EventSystem eventSystem => GetComponent<EventSystem>();
        public abstract void Process();
    }

    /// <summary>Keyboard only: update, move (arrow keys) and submit (Return) go to the selected object.</summary>
    public class StandaloneInputModule : BaseInputModule
    {
        public override void Process()
        {
            bool used = SendUpdateEventToSelectedObject();
            if (eventSystem.sendNavigationEvents)
            {
                if (!used) used |= SendMoveEventToSelectedObject();
                if (!used) SendSubmitEventToSelectedObject();
            }
        }

        /// <summary>
        /// Always returns false, unlike Unity, whose version returns whether the selected object
        /// used the update event; so here a move and then a submit are always tried next.
        /// </summary>
        protected bool SendUpdateEventToSelectedObject()
        {
            EventTrigger.SendTo(eventSystem.currentSelectedGameObject, EventTriggerType.UpdateSelected);
            return false;
        }

        protected bool SendMoveEventToSelectedObject()
        {
            // A move here is one fresh press of an arrow key with no repeat while it is held,
            // unlike Unity, which reads the Horizontal and Vertical axes and repeats after a
            // delay.
            int dir = Input.GetKeyDown(KeyCode.UpArrow) ? 0 : Input.GetKeyDown(KeyCode.DownArrow) ? 1
                : Input.GetKeyDown(KeyCode.LeftArrow) ? 2 : Input.GetKeyDown(KeyCode.RightArrow) ? 3 : -1;
            if (dir < 0) return false;
            GameObject go = eventSystem.currentSelectedGameObject;
            if (go == null) return true;
            EventTrigger.SendTo(go, EventTriggerType.Move);
            UnityEngine.UI.Selectable from = go.GetComponent<UnityEngine.UI.Selectable>();
            if (from == null) return true;
            UnityEngine.UI.Selectable next = dir == 0 ? from.FindSelectableOnUp() : dir == 1 ? from.FindSelectableOnDown()
                : dir == 2 ? from.FindSelectableOnLeft() : from.FindSelectableOnRight();
            // As the engine does, a hidden or disabled explicit target is not moved to.
            if (next != null && next.isActiveAndEnabled) eventSystem.SetSelectedGameObject(next.gameObject);
            return true;
        }

        protected bool SendSubmitEventToSelectedObject()
        {
            GameObject go = eventSystem.currentSelectedGameObject;
            if (!Input.GetButtonDown("Submit") || go == null) return false;
            UnityEngine.UI.Button button = go.GetComponent<UnityEngine.UI.Button>();
            if (button != null && button.interactable && button.isActiveAndEnabled) button.onClick.Invoke();
            EventTrigger.SendTo(go, EventTriggerType.Submit);
            return true;
        }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.EventSystems;

    public abstract class Graphic : UIBehaviour
    {
        public Color color { get; set; } = new Color(1, 1, 1, 1);
    }
    public class Text : Graphic
    {
        public string text { get; set; } = "";
        public int fontSize { get; set; }
    }
    public class Image : Graphic
    {
        public Sprite sprite { get; set; }
        public float fillAmount { get; set; } = 1;
    }

    public class Selectable : UIBehaviour
    {
        // Every enabled selectable in the scene, for automatic navigation.
        static readonly List<Selectable> live = new List<Selectable>();
        static Selectable() { Engine.resetting += live.Clear; }

        public Navigation navigation { get; set; } = new Navigation { mode = Navigation.Mode.Automatic };
        /// <summary>
        /// Starts as an all-zero ColorBlock, unlike Unity, where a Selectable starts with the
        /// default colour block.
        /// </summary>
        public ColorBlock colors { get; set; }
        public bool interactable { get; set; } = true;

        // Protected, so that the engine finds them on derived classes (Button) too.
        protected void OnEnable() { live.Add(this); }
        protected void OnDisable() { live.Remove(this); }

        /// <summary>
        /// There is no check for a missing EventSystem.current, unlike Unity, which returns without
        /// selecting when there is none; here that case throws a NullReferenceException.
        /// </summary>
        public void Select() { EventSystem.current.SetSelectedGameObject(gameObject); }

        public Selectable FindSelectableOnUp() => Find(navigation.selectOnUp, 0, 1, Navigation.Mode.Vertical);
        public Selectable FindSelectableOnDown() => Find(navigation.selectOnDown, 0, -1, Navigation.Mode.Vertical);
        public Selectable FindSelectableOnLeft() => Find(navigation.selectOnLeft, -1, 0, Navigation.Mode.Horizontal);
        public Selectable FindSelectableOnRight() => Find(navigation.selectOnRight, 1, 0, Navigation.Mode.Horizontal);

        // Explicit: the given target; None or the other axis: nothing; else the nearest in that
        // direction on screen (x, y), scored by dot / squared distance.
        Selectable Find(Selectable explicitTarget, float dx, float dy, Navigation.Mode axisMode)
        {
            Navigation.Mode mode = navigation.mode;
            if (mode == Navigation.Mode.Explicit) return explicitTarget;
            if (mode != Navigation.Mode.Automatic && mode != axisMode) return null;
            // Distances are taken between transform positions, unlike Unity, which measures from a
            // point on the edge of each RectTransform.
            Vector3 here = transform.position;
            Selectable best = null;
            float bestScore = 0;
            foreach (Selectable c in live)
            {
                if (c == this || !c.interactable || !c.isActiveAndEnabled) continue;
                Vector3 p = c.transform.position;
                float x = p.x - here.x, y = p.y - here.y;
                float dot = dx * x + dy * y;
                if (dot <= 0) continue;
                float score = dot / (x * x + y * y);
                if (score > bestScore) { bestScore = score; best = c; }
            }
            return best;
        }
    }

    public class Button : Selectable
    {
        public UnityEngine.Events.UnityEvent onClick { get; set; } = new UnityEngine.Events.UnityEvent();
    }

    public struct Navigation
    {
        public enum Mode { None, Horizontal, Vertical, Automatic, Explicit }
        public Mode mode { get; set; }
        public Selectable selectOnUp { get; set; }
        public Selectable selectOnDown { get; set; }
        public Selectable selectOnLeft { get; set; }
        public Selectable selectOnRight { get; set; }
    }

    public struct ColorBlock
    {
        public Color normalColor { get; set; }
        public Color highlightedColor { get; set; }
    }

    public class Shadow : UIBehaviour { public Color effectColor { get; set; } }
}
