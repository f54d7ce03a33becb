// Stand-in for the Unity engine (UnityEngine), written for this project: Resources, TextAsset and text prefabs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public sealed class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text ?? ""; }
        public string text { get; private set; }
        public override string ToString() { return text; }
    }

    // Assets under the folder Resources beside the running assembly.
    public static class Resources
    {
        static readonly string[] textExtensions = { ".xml", ".csv", ".txt", ".json" };
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        static string Root { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

        /// <summary>
        /// Only text files with the listed extensions and .prefab files are found here. Any other
        /// asset type, such as a texture or an audio clip, gives null, unlike Unity.
        /// </summary>
        static Object Load(string path, Type type)
        {
            string file = Path.Combine(Root, path);
            if (type.IsAssignableFrom(typeof(TextAsset)))
                foreach (var ext in textExtensions)
                    if (File.Exists(file + ext))
                        return Cached(file + ext, () => new TextAsset(File.ReadAllText(file + ext)) { name = Path.GetFileName(path) });
            if (type.IsAssignableFrom(typeof(GameObject)) && File.Exists(file + ".prefab"))
                return Cached(file + ".prefab", () => Prefab.Load(Path.GetFileName(path), file + ".prefab"));
            return null;
        }
        static Object Cached(string file, Func<Object> load)
        {
            Object asset;
            if (!loaded.TryGetValue(file, out asset) || asset.destroyed) loaded[file] = asset = load();
            return asset;
        }

        public static void UnloadAsset(Object assetToUnload)
        {
            if (assetToUnload is GameObject || assetToUnload is Component)
            {
                Debug.LogError("UnloadAsset may only be used on individual assets and can not be used on GameObject's / Components or AssetBundles");
                return;
            }
            foreach (var k in loaded.Where(p => ReferenceEquals(p.Value, assetToUnload)).Select(p => p.Key).ToList()) loaded.Remove(k);
        }

        internal static void Reset() { loaded.Clear(); }
    }

    // A prefab file: one component type per line, optionally followed by Field=N sizes of its array/list fields
    // and Field=Value values of its value fields; Field[i].Sub=... goes to the placeholder i of a game-script array.
    internal sealed class Prefab
    {
        sealed class Entry { public Type type; public Dictionary<string, string> values = new Dictionary<string, string>(); }
        readonly List<Entry> entries = new List<Entry>();
        string name;

        internal static GameObject Load(string name, string file)
        {
            var p = new Prefab { name = name };
            int lineNo = 0;
            foreach (var raw in File.ReadAllLines(file))
            {
                lineNo++;
                var line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                var parts = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                var type = FindType(parts[0]);
                if (type == null) { Debug.LogError("Prefab " + name + " line " + lineNo + ": no component type " + parts[0]); continue; }
                var e = new Entry { type = type };
                foreach (var s in parts.Skip(1))
                {
                    int eq = s.IndexOf('=');
                    if (eq <= 0) { Debug.LogError("Prefab " + name + " line " + lineNo + ": bad entry " + s); continue; }
                    e.values[s.Substring(0, eq)] = s.Substring(eq + 1);
                }
                p.entries.Add(e);
            }
            var template = new GameObject(name, true, false) { prefab = p };
            foreach (var e in p.entries) p.Add(template, e.type, new HashSet<Component>());
            return template;
        }

        static Type FindType(string name)
        {
            var asms = AppDomain.CurrentDomain.GetAssemblies();
            foreach (var a in asms)
            {
                var t = a.GetType(name);
                if (t != null && typeof(Component).IsAssignableFrom(t)) return t;
            }
            var found = asms.SelectMany(a => a.GetTypes()).Where(t => t.Name == name && typeof(Component).IsAssignableFrom(t) && !t.IsGenericTypeDefinition).ToList();
            return found.FirstOrDefault(t => t.Namespace == null) ?? found.FirstOrDefault(t => t.Namespace == "UnityEngine")
                ?? (found.Count == 1 ? found[0] : null);
        }

        // Adds a line's component; one that [RequireComponent] already added is taken instead of a second one.
        Component Add(GameObject go, Type type, HashSet<Component> auto)
        {
            var existing = go.components.FirstOrDefault(c => c.GetType() == type && auto.Contains(c));
            if (existing != null) { auto.Remove(existing); return existing; }
            int before = go.components.Count;
            var added = go.AddComponent(type);
            foreach (var c in go.components.Skip(before)) if (!ReferenceEquals(c, added)) auto.Add(c);
            return added;
        }

        // A fresh instance, inactive until the caller releases it: components added, then reference fields filled.
        internal GameObject Build(string instanceName)
        {
            var go = new GameObject(instanceName, false, true);
            var auto = new HashSet<Component>();
            foreach (var e in entries)
            {
                var c = Add(go, e.type, auto);
                if (c != null) Fill(c, e.values, go);
            }
            return go;
        }

        void Fill(Component c, Dictionary<string, string> values, GameObject root, int depth = 0)
        {
            var used = new HashSet<string>();
            foreach (var f in Engine.SerializedFields(c.GetType()))
            {
                var ft = f.FieldType;
                int n = 0;
                string value;
                bool sized = values.TryGetValue(f.Name, out value);
                bool isValue = ft.IsValueType || ft == typeof(string);
                if (sized && !isValue && (!int.TryParse(value, out n) || n < 0)) { Debug.LogError("Prefab " + name + ": bad size " + f.Name + "=" + value); n = 0; }
                if (IsReference(ft))
                {
                    if (f.GetValue(c) == null) f.SetValue(c, Placeholder(ft, f.Name, root, depth, values, used));
                }
                else if (ft.IsArray && ft.GetArrayRank() == 1 && IsReference(ft.GetElementType()))
                {
                    if (!sized && f.GetValue(c) != null) continue;
                    var arr = Array.CreateInstance(ft.GetElementType(), n);
                    for (int i = 0; i < n; i++) arr.SetValue(Placeholder(ft.GetElementType(), f.Name + "[" + i + "]", root, depth, values, used), i);
                    f.SetValue(c, arr);
                    if (sized) used.Add(f.Name);
                }
                else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>) && IsReference(ft.GetGenericArguments()[0]))
                {
                    if (!sized && f.GetValue(c) != null) continue;
                    var list = (IList)Activator.CreateInstance(ft);
                    for (int i = 0; i < n; i++) list.Add(Placeholder(ft.GetGenericArguments()[0], f.Name + "[" + i + "]", root, depth, values, used));
                    f.SetValue(c, list);
                    if (sized) used.Add(f.Name);
                }
                else if (sized && isValue)
                {
                    f.SetValue(c, ft.IsEnum ? Enum.Parse(ft, value) : Convert.ChangeType(value, ft, System.Globalization.CultureInfo.InvariantCulture));
                    used.Add(f.Name);
                }
                else if ((ft.IsArray || (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>))) && f.GetValue(c) == null)
                    f.SetValue(c, ft.IsArray ? Array.CreateInstance(ft.GetElementType(), 0) : Activator.CreateInstance(ft)); // serialized lists are never null
            }
            foreach (var k in values.Keys.Where(k => !used.Contains(k)))
                Debug.LogWarning("Prefab " + name + ": " + c.GetType().Name + " has no such field " + k);
        }

        static bool IsReference(Type t)
        {
            return t == typeof(GameObject) || (typeof(Component).IsAssignableFrom(t) && !t.IsAbstract
                && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour));
        }

        // A game script's placeholder gets blank placeholders of its own (one level), as a nested prefab would,
        // and the values given to it as name.Field=Value.
        Object Placeholder(Type type, string name, GameObject root, int depth, Dictionary<string, string> values, HashSet<string> used)
        {
            var child = new GameObject(name, false, false);
            child.transform.Link(root.transform);
            if (type == typeof(GameObject)) return child;
            if (type == typeof(Transform)) return child.transform;
            var c = child.AddComponent(type);
            var own = new Dictionary<string, string>();
            foreach (var k in values.Keys.Where(k => k.StartsWith(name + ".")).ToList()) { own[k.Substring(name.Length + 1)] = values[k]; used.Add(k); }
            if (depth == 0 && type.Assembly != typeof(Object).Assembly) Fill(c, own, child, 1);
            return c;
        }
    }
}
