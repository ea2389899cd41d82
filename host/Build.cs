// Small helpers the scene and prefab builders share: objects, labels, buttons, their events and
// explicit navigation, renderers, colliders and sounds. Plus GridLayout, which places the level
// icons the way a grid layout group of the engine's UI would.
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Host
{
    static class Build
    {
        /// <summary>A new object, optionally under a parent (at a local position) and tagged.</summary>
        public static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, string tag = null)
        {
            GameObject go = new GameObject(name);
            if (tag != null) go.tag = tag;
            if (parent != null) go.transform.SetParent(parent.transform, false);
            go.transform.localPosition = new Vector3(x, y, 0);
            return go;
        }

        /// <summary>A child object that only carries a sprite renderer.</summary>
        public static GameObject SpriteObj(string name, GameObject parent = null, bool enabled = true)
        {
            GameObject go = Obj(name, parent);
            go.AddComponent<SpriteRenderer>().enabled = enabled;
            return go;
        }

        public static Text Label(string text, GameObject parent, string name = "Label")
        {
            Text t = Obj(name, parent).AddComponent<Text>();
            t.text = text;
            return t;
        }

        /// <summary>A button named after its label: Button, EventTrigger, and the label Text as child 0.</summary>
        public static GameObject Button(string label, GameObject parent, float x, float y)
        {
            GameObject go = Obj(label, parent, x, y);
            go.AddComponent<Button>();
            go.AddComponent<EventTrigger>();
            Label(label, go);
            return go;
        }

        public static void OnClick(GameObject button, Object target, string method, Object arg = null) =>
            button.GetComponent<Button>().onClick.AddPersistentListener(target, method, arg);

        public static void On(GameObject button, EventTriggerType type, Object target, string method, Object arg = null) =>
            button.GetComponent<EventTrigger>().Add(type, target, method, arg);

        /// <summary>Select and Deselect entries calling target.select() / deselect() (or the given names).</summary>
        public static void OnSelect(GameObject button, Object target, string select = "select", string deselect = "deselect", Object arg = null)
        {
            On(button, EventTriggerType.Select, target, select, arg);
            On(button, EventTriggerType.Deselect, target, deselect, arg);
        }

        public static void Nav(GameObject from, GameObject up = null, GameObject down = null, GameObject left = null, GameObject right = null)
        {
            from.GetComponent<Selectable>().navigation = new Navigation
            {
                mode = Navigation.Mode.Explicit,
                selectOnUp = Sel(up), selectOnDown = Sel(down), selectOnLeft = Sel(left), selectOnRight = Sel(right)
            };
        }

        static Selectable Sel(GameObject go) => go is null ? null : go.GetComponent<Selectable>();

        /// <summary>Navigation of a list: each item goes to the next one down and back up.</summary>
        public static void NavList(params GameObject[] items)
        {
            for (int i = 0; i < items.Length; i++)
                Nav(items[i], up: i > 0 ? items[i - 1] : null, down: i < items.Length - 1 ? items[i + 1] : null);
        }

        /// <summary>Navigation of a row: left and right.</summary>
        public static void NavRow(params GameObject[] items)
        {
            for (int i = 0; i < items.Length; i++)
                Nav(items[i], left: i > 0 ? items[i - 1] : null, right: i < items.Length - 1 ? items[i + 1] : null);
        }

        public static AudioClip Clip(string name) => new AudioClip { name = name };

        public static AudioSource Source(GameObject go, string clip = null, bool loop = false)
        {
            AudioSource s = go.AddComponent<AudioSource>();
            if (clip != null) s.clip = Clip(clip);
            s.loop = loop;
            return s;
        }

        public static CircleCollider2D Circle(GameObject go, float radius)
        {
            CircleCollider2D c = go.AddComponent<CircleCollider2D>();
            c.isTrigger = true;
            c.radius = radius;
            return c;
        }

        /// <summary>A SkeletonAnimation with its MeshRenderer, as the Spine runtime puts them.</summary>
        public static MeshRenderer Skeleton(GameObject go, bool enabled = true)
        {
            go.AddComponent<Spine.Unity.SkeletonAnimation>();
            MeshRenderer r = go.AddComponent<MeshRenderer>();
            r.enabled = enabled;
            return r;
        }
    }

    /// <summary>
    /// Engine part: lays out the children of the level panel in rows of columns, as the UI's grid
    /// layout group does (the game parents its icons there and never positions them).
    /// </summary>
    public class GridLayout : MonoBehaviour
    {
        public int columns = 8;
        public Vector2 cell = new Vector2(150, 150);

        void Update()
        {
            for (int i = 0; i < transform.childCount; i++)
                transform.GetChild(i).localPosition = new Vector3(i % columns * cell.x, -(i / columns) * cell.y, 0);
        }
    }
}
