// Stand-in for Unity's UI (UnityEngine.UI, UnityEngine.EventSystems, UnityEngine.Events):
// texts, images, selectables and buttons, keyboard navigation, the event system and its input
// module, UnityEvent persistent calls and EventTrigger entries.
using System;
using System.Collections.Generic;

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
        public List<PersistentCall> persistentCalls = new List<PersistentCall>();
        public void AddPersistentListener(Object target, string methodName, Object argument = null) { }
        public void AddListener(UnityAction call) { }
        public void Invoke() { }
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
        public void Add(EventTriggerType type, Object target, string methodName, Object argument = null) { }
        /// <summary>Invokes every entry of that type.</summary>
        public void Send(EventTriggerType type) { }
    }

    public class EventSystem : UIBehaviour
    {
        public static EventSystem current { get; set; }
        public bool sendNavigationEvents { get; set; } = true;
        public GameObject firstSelectedGameObject { get; set; }
        public GameObject currentSelectedGameObject => default;
        public void SetSelectedGameObject(GameObject selected) { }
    }

    public abstract class BaseInputModule : UIBehaviour
    {
        protected EventSystem eventSystem => default;
        public abstract void Process();
    }

    public class StandaloneInputModule : BaseInputModule
    {
        public override void Process() { }
        protected bool SendUpdateEventToSelectedObject() => false;
        protected bool SendMoveEventToSelectedObject() => false;
        protected bool SendSubmitEventToSelectedObject() => false;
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
        public Navigation navigation { get; set; } = new Navigation { mode = Navigation.Mode.Automatic };
        public ColorBlock colors { get; set; }
        public bool interactable { get; set; } = true;
        public void Select() { }
        public Selectable FindSelectableOnUp() => default;
        public Selectable FindSelectableOnDown() => default;
        public Selectable FindSelectableOnLeft() => default;
        public Selectable FindSelectableOnRight() => default;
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
