// Stand-in for the Unity engine (UnityEngine): Instantiate. Copies a GameObject hierarchy with
// every component field by field; references into the copied hierarchy are pointed at the copies,
// plain objects, arrays and lists are copied deeply with the same rule.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class Cloner
    {
        static readonly Dictionary<Type, FieldInfo[]> fields = new Dictionary<Type, FieldInfo[]>();
        static readonly Dictionary<Type, bool> plain = new Dictionary<Type, bool>();

        /// <summary>Copies the original's whole GameObject; returns the copy of the original (object or component).</summary>
        internal static T Clone<T>(T original, bool place, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            var source = original as GameObject ?? ((Component)(Object)original).go;
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var pairs = new List<(Component, Component)>();
            Engine.BeginDefer();
            var copy = CopyTree(source, null, map, pairs);
            copy.name = source.name + "(Clone)";
            var t = copy.transform;
            if (parent is not null) t.SetParent(parent, false);
            t.position = place ? position : source.transform.position;
            t.rotation = place ? rotation : source.transform.rotation;
            foreach (var (from, to) in pairs)
                foreach (var f in Fields(from.GetType()))
                    f.SetValue(to, Remap(f.GetValue(from), map));
            Engine.EndDefer();
            if (!copy.destroyed)
                foreach (var r in copy.GetComponentsInChildren<SpriteRenderer>())
                    if (r.Seen && r.color.a > 0) Engine.Print("shown: " + r.name);
            return (T)map[original];
        }

        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<object, object> map, List<(Component, Component)> pairs)
        {
            var g = new GameObject(source.name) { tag = source.tag, layer = source.layer, active = source.active };
            map[source] = g;
            var st = source.transform;
            var t = g.transform;
            map[st] = t;
            t.lp = st.lp;
            t.lr = st.lr;
            t.ls = st.ls;
            if (parent is not null) { t.parentT = parent; parent.children.Add(t); }
            foreach (var c in source.comps)
            {
                if (c is Transform) continue;
                var k = g.AddComponent(c.GetType());
                map[c] = k;
                pairs.Add((c, k));
            }
            foreach (var child in st.children) CopyTree(child.go, t, map, pairs);
            return g;
        }

        /// <summary>Instance fields of the type and its bases (for components: down to Behaviour; the engine's own state is not copied).</summary>
        static FieldInfo[] Fields(Type type)
        {
            if (fields.TryGetValue(type, out var list)) return list;
            var stop = typeof(Component).IsAssignableFrom(type) ? typeof(Component) : null;
            var all = new List<FieldInfo>();
            for (var k = type; k != null && k != stop; k = k.BaseType)
                all.AddRange(k.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic));
            return fields[type] = all.ToArray();
        }

        /// <summary>True for a value type with no references in it (copied as is).</summary>
        static bool IsPlain(Type type)
        {
            if (type.IsPrimitive || type.IsEnum || type.IsPointer) return true;
            if (!type.IsValueType) return false;
            if (plain.TryGetValue(type, out bool p)) return p;
            plain[type] = true;
            p = true;
            foreach (var f in Fields(type)) if (!IsPlain(f.FieldType)) p = false;
            return plain[type] = p;
        }

        static object Remap(object v, Dictionary<object, object> map)
        {
            if (v == null) return null;
            if (v is Object o) return map.TryGetValue(o, out var m) ? m : o;
            var type = v.GetType();
            if (v is string || v is Delegate || v is MemberInfo || IsPlain(type)) return v;
            if (type.IsValueType)
            {
                foreach (var f in Fields(type)) f.SetValue(v, Remap(f.GetValue(v), map));
                return v;
            }
            // A plain object reached twice maps to one copy, so shared references stay shared;
            // Unity's serialization copies such objects by value, giving separate copies.
            if (map.TryGetValue(v, out var done)) return done;
            if (v is Array a)
            {
                var copy = (Array)a.Clone();
                map[v] = copy;
                var e = type.GetElementType();
                if (!IsPlain(e) && e != typeof(string))
                    for (int i = 0; i < a.Length; i++) copy.SetValue(Remap(a.GetValue(i), map), i);
                return copy;
            }
            var n = RuntimeHelpers.GetUninitializedObject(type);
            map[v] = n;
            foreach (var f in Fields(type)) f.SetValue(n, Remap(f.GetValue(v), map));
            return n;
        }
    }
}
