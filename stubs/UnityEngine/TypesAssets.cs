// Stand-in for the Unity engine (UnityEngine): assets. Resources gives what the host registered
// or reads Resources/<path>.json; an AssetBundle is a folder of JSON files.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UnityEngine
{
    /// <summary>Reads a ScriptableObject's public fields from a JSON file; null if there is no file.</summary>
    static class JsonAsset
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions
        {
            IncludeFields = true,
            PropertyNameCaseInsensitive = true,
            Converters = { new JsonStringEnumConverter() },
        };

        internal static Object Read(string file, Type type) =>
            File.Exists(file) ? (Object)JsonSerializer.Deserialize(File.ReadAllText(file), type, options) : null;
    }

    /// <summary>Resources: what the host registered under a path, else Resources/&lt;path&gt;.json as a ScriptableObject.</summary>
    public static class Resources
    {
        static readonly Dictionary<string, Object> registered = new Dictionary<string, Object>();
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        static Resources() { Engine.resetting += loaded.Clear; }

        public static void Register(string path, Object asset) { registered[path] = asset; }
        public static Object Load(string path) => registered.GetValueOrDefault(path);
        public static T Load<T>(string path) where T : Object
        {
            if (registered.TryGetValue(path, out Object asset)) return asset as T;
            if (!typeof(ScriptableObject).IsAssignableFrom(typeof(T))) return null;
            if (!loaded.TryGetValue(path, out asset))
                loaded[path] = asset = JsonAsset.Read(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json"), typeof(T));
            return asset as T;
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new() => new T();
    }

    /// <summary>An asset bundle is a folder of JSON map descriptions.</summary>
    public class AssetBundle : Object
    {
        string folder;
        readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        public static AssetBundle LoadFromFile(string path) =>
            Directory.Exists(path) ? new AssetBundle { folder = path, name = Path.GetFileName(path) } : null;

        /// <summary>A GameObject asset built from &lt;name&gt;.json, or a ScriptableObject read from it; built once.</summary>
        public T LoadAsset<T>(string name) where T : Object
        {
            if (assets.TryGetValue(name, out Object asset)) return asset as T;
            string file = Path.Combine(folder, name + ".json");
            if (typeof(T) == typeof(GameObject))
            {
                if (!File.Exists(file)) return null;
                using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file)))
                using (Engine.AssetScope())
                    asset = Build(doc.RootElement, null);
            }
            else if (typeof(ScriptableObject).IsAssignableFrom(typeof(T)))
                asset = JsonAsset.Read(file, typeof(T));
            if (asset is not null) assets[name] = asset;
            return asset as T;
        }

        /// <summary>{"name", "tag", "position":[x,y,z] (local), "children":[...], "points":[[x,y],...]}; each node
        /// gets a SpriteRenderer with no sprite, and one with points an EdgeCollider2D.</summary>
        static GameObject Build(JsonElement node, Transform parent)
        {
            var go = new GameObject(node.GetProperty("name").GetString());
            if (node.TryGetProperty("tag", out JsonElement tag)) go.tag = tag.GetString();
            if (parent != null) go.transform.SetParent(parent, false);
            if (node.TryGetProperty("position", out JsonElement p))
                go.transform.localPosition = new Vector3(p[0].GetSingle(), p[1].GetSingle(), p.GetArrayLength() > 2 ? p[2].GetSingle() : 0);
            go.AddComponent<SpriteRenderer>();
            if (node.TryGetProperty("points", out JsonElement points))
            {
                var list = new List<Vector2>();
                foreach (JsonElement q in points.EnumerateArray()) list.Add(new Vector2(q[0].GetSingle(), q[1].GetSingle()));
                go.AddComponent<EdgeCollider2D>().points = list.ToArray();
            }
            if (node.TryGetProperty("children", out JsonElement children))
                foreach (JsonElement child in children.EnumerateArray()) Build(child, go.transform);
            return go;
        }
    }
}
