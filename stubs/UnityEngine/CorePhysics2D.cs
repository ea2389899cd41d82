// Stand-in for the Unity engine (UnityEngine): 2D physics, reduced to colliders and triggers.
// Boxes and circles overlap in x/y (z ignored); pairs where one side's object has a Rigidbody2D
// get OnTriggerEnter2D / OnTriggerExit2D. Edge colliders never trigger.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>2D physics: triggers only.</summary>
    public class Rigidbody2D : Component
    {
        public bool isKinematic { get; set; }
        /// <summary>
        /// Here gravityScale starts at 0 and, like isKinematic, has no effect on anything; in
        /// Unity, gravityScale defaults to 1 and scales the gravity applied to the body.
        /// </summary>
        public float gravityScale { get; set; }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
        public Vector2 offset { get; set; }
        /// <summary>World box in x/y; its z is the object's z with no depth.</summary>
        public Bounds bounds
        {
            get
            {
                Shape(out var c, out var half, out _);
                return new Bounds(new Vector3(c.x, c.y, transform.position.z), new Vector3(half.x * 2, half.y * 2, 0));
            }
        }

        /// <summary>World centre of a point (offset) of this collider.</summary>
        internal Vector2 WorldPoint(Vector2 local)
        {
            var t = transform;
            return t.position + t.rotation * Vector3.Scale(t.lossyScale, local);
        }

        /// <summary>Centre, half size, and radius (negative for a box).</summary>
        internal virtual void Shape(out Vector2 center, out Vector2 half, out float radius)
        {
            center = WorldPoint(offset);
            half = Vector2.zero;
            radius = -1;
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius { get; set; } = 0.5f;
        internal override void Shape(out Vector2 center, out Vector2 half, out float r)
        {
            var s = transform.lossyScale;
            center = WorldPoint(offset);
            r = radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y));
            half = new Vector2(r, r);
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = Vector2.one;
        internal override void Shape(out Vector2 center, out Vector2 half, out float radius)
        {
            var s = transform.lossyScale;
            center = WorldPoint(offset);
            half = new Vector2(Math.Abs(size.x * s.x) / 2, Math.Abs(size.y * s.y) / 2);
            radius = -1;
        }
    }

    public class EdgeCollider2D : Collider2D
    {
        public Vector2[] points { get; set; }
        /// <summary>The box around its points.</summary>
        internal override void Shape(out Vector2 center, out Vector2 half, out float radius)
        {
            radius = -1;
            if (points == null || points.Length == 0) { base.Shape(out center, out half, out radius); return; }
            Vector2 min = WorldPoint(points[0] + offset), max = min;
            foreach (var p in points)
            {
                var w = WorldPoint(p + offset);
                min = new Vector2(Math.Min(min.x, w.x), Math.Min(min.y, w.y));
                max = new Vector2(Math.Max(max.x, w.x), Math.Max(max.y, w.y));
            }
            center = (min + max) * 0.5f;
            half = (max - min) * 0.5f;
        }
    }

    /// <summary>Works out trigger pairs each frame and sends enter/exit messages.</summary>
    internal static class Triggers
    {
        internal static readonly List<(Collider2D, Collider2D)> contacts = new List<(Collider2D, Collider2D)>();

        /// <summary>
        /// Pairs get trigger messages whether or not either collider has isTrigger set, and the
        /// Rigidbody2D must sit on the collider's own object. In Unity, OnTriggerEnter2D needs at
        /// least one trigger collider, non-trigger pairs collide instead, and a rigidbody on a
        /// parent also counts.
        /// </summary>
        internal static void Step()
        {
            var cols = new List<Collider2D>();
            foreach (var c in Engine.components)
                if (c is Collider2D k && k is not EdgeCollider2D && k.live) cols.Add(k);
            var pairs = new List<(Collider2D, Collider2D)>();
            var seen = new HashSet<(Collider2D, Collider2D)>();
            foreach (var a in cols)
            {
                if (a.go.GetComponent<Rigidbody2D>() is null) continue;
                foreach (var b in cols)
                {
                    if (ReferenceEquals(a.go, b.go)) continue;
                    var key = a.order < b.order ? (a, b) : (b, a);
                    if (!seen.Contains(key) && Overlap(a, b)) { seen.Add(key); pairs.Add(key); }
                }
            }
            var old = contacts.ToArray();
            contacts.Clear();
            contacts.AddRange(pairs);
            var before = new HashSet<(Collider2D, Collider2D)>(old);
            foreach (var p in old)
                if (!seen.Contains(p) && !p.Item1.destroyed && !p.Item2.destroyed) Notify(p, false);
            foreach (var p in pairs)
                if (!before.Contains(p)) Notify(p, true);
        }

        static void Notify((Collider2D a, Collider2D b) p, bool enter)
        {
            SendTo(p.a.go, p.b, enter);
            SendTo(p.b.go, p.a, enter);
        }

        /// <summary>To every component of the object (disabled ones too), with the other collider.</summary>
        static void SendTo(GameObject g, Collider2D other, bool enter)
        {
            if (!g.InScene) return;
            var args = new object[] { other };
            foreach (var c in g.comps.ToArray())
                if (!c.destroyed) Engine.Send(c, enter ? c.msgs.triggerEnter : c.msgs.triggerExit, args);
        }

        static bool Overlap(Collider2D a, Collider2D b)
        {
            a.Shape(out var ca, out var ha, out var ra);
            b.Shape(out var cb, out var hb, out var rb);
            if (ra >= 0 && rb >= 0)
            {
                float dx = ca.x - cb.x, dy = ca.y - cb.y;
                return dx * dx + dy * dy < (ra + rb) * (ra + rb);
            }
            if (ra < 0 && rb < 0)
                return Math.Abs(ca.x - cb.x) < ha.x + hb.x && Math.Abs(ca.y - cb.y) < ha.y + hb.y;
            return ra >= 0 ? CircleBox(ca, ra, cb, hb) : CircleBox(cb, rb, ca, ha);
        }

        static bool CircleBox(Vector2 c, float r, Vector2 box, Vector2 half)
        {
            float dx = Math.Max(Math.Abs(c.x - box.x) - half.x, 0), dy = Math.Max(Math.Abs(c.y - box.y) - half.y, 0);
            return dx * dx + dy * dy < r * r || (dx == 0 && dy == 0);
        }
    }
}
