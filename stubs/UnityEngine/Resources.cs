// Stand-in for Unity's engine API (UnityEngine.Resources, ResourceRequest): text and bytes assets come from the
// project's Resources/ folder (Resources.RootFolder, else the SNAKE_RESOURCES environment variable, else the first
// "Resources" folder found from the current directory or the program's folder upward); a file's name without its
// extension is its path. Anything else (prefabs, art: engine assets that are not here) comes back as a blank
// placeholder: a GameObject asset (see GameObject; its root holds the script Resources/prefabScripts.txt names for its
// path, if any, and what its view Resources/<path>.prefab names: see PrefabView) or a blank asset of the asked type. A
// .prefab file is a view, never a text asset. The same path gives the same object until PlayerLoop.Reset.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        public static string RootFolder;

        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        internal static string Root
        {
            get
            {
                if (RootFolder != null) return RootFolder;
                var env = Environment.GetEnvironmentVariable("SNAKE_RESOURCES");
                if (!string.IsNullOrEmpty(env)) return env;
                foreach (var start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
                    for (var dir = new DirectoryInfo(start); dir != null; dir = dir.Parent)
                    {
                        var candidate = Path.Combine(dir.FullName, "Resources");
                        if (Directory.Exists(candidate)) return candidate;
                    }
                return null;
            }
        }

        static string FindFile(string path)
        {
            var root = Root;
            if (root == null) return null;
            var full = Path.Combine(root, path.Replace('/', Path.DirectorySeparatorChar));
            var dir = Path.GetDirectoryName(full);
            if (!Directory.Exists(dir)) return null;
            var stem = Path.GetFileName(full);
            foreach (var f in Directory.GetFiles(dir))
                if (Path.GetFileNameWithoutExtension(f) == stem && !f.EndsWith(".meta") && !f.EndsWith(".prefab")) return f;
            return null;
        }

        // the view of a prefab (by its path, or <Script>.<field>): Resources/<prefab>.prefab, or null
        internal static string FindView(string prefab)
        {
            var root = Root;
            if (root == null) return null;
            var file = Path.Combine(root, prefab.Replace('/', Path.DirectorySeparatorChar) + ".prefab");
            return File.Exists(file) ? file : null;
        }

        public static Object Load(string path) { return Load(path, typeof(Object)); }

        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

        public static Object Load(string path, Type type)
        {
            Object found;
            if (loaded.TryGetValue(path, out found) && found != null)
            {
                if (type.IsInstanceOfType(found)) return found;
                var go = found as GameObject;
                if (go != null && typeof(Component).IsAssignableFrom(type)) return go.GetComponent(type);
            }
            if (type.IsAssignableFrom(typeof(TextAsset)))
            {
                var file = FindFile(path);
                if (file != null)
                {
                    var asset = new TextAsset(File.ReadAllBytes(file)) { name = Path.GetFileNameWithoutExtension(file) };
                    loaded[path] = asset;
                    return asset;
                }
                if (type == typeof(TextAsset)) return null;
            }
            var name = Path.GetFileName(path);
            if (type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                var prefab = (GameObject)GameObject.Placeholder(typeof(GameObject), name, null, 0);
                prefab.isAsset = true;
                var script = RootScript(path);
                if (script != null) prefab.AddComponent(script);
                loaded[path] = prefab;
                PrefabView.Apply(prefab, path);
                return typeof(Component).IsAssignableFrom(type) ? (Object)prefab.GetComponent(type) : prefab;
            }
            if (type.IsAbstract) return null;
            var blank = GameObject.Placeholder(type, name, null, 0);
            loaded[path] = blank;
            return blank;
        }

        // the script a prefab's root holds where it is not the one the prefab is named after: Resources/prefabScripts.txt,
        // a line "<prefab> <script>" each; a prefab is named by its path, or by the serialized field that refers to it
        // ("<script>.<field>", where the field's type is an abstract script)
        internal static Type RootScript(string path)
        {
            var file = FindFile("prefabScripts");
            if (file == null) return null;
            foreach (var line in File.ReadAllLines(file))
            {
                var parts = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length != 2 || parts[0] != path) continue;
                foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
                    if (assembly.GetType(parts[1]) != null) return assembly.GetType(parts[1]);
            }
            return null;
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            var list = new List<T>();
            var root = Root;
            if (root == null || !typeof(T).IsAssignableFrom(typeof(TextAsset))) return list.ToArray();
            var dir = Path.Combine(root, path.Replace('/', Path.DirectorySeparatorChar));
            if (!Directory.Exists(dir)) return list.ToArray();
            foreach (var f in Directory.GetFiles(dir))
            {
                if (f.EndsWith(".meta") || f.EndsWith(".prefab")) continue;
                var rel = (path.Length > 0 ? path.TrimEnd('/') + "/" : "") + Path.GetFileNameWithoutExtension(f);
                list.Add((T)Load(rel, typeof(T)));
            }
            return list.ToArray();
        }

        public static ResourceRequest LoadAsync<T>(string path) where T : Object
        {
            return new ResourceRequest(Load(path, typeof(T)));
        }

        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }

        internal static void Clear() { loaded.Clear(); }
    }

    public sealed class ResourceRequest : AsyncOperation
    {
        readonly Object loadedAsset;
        internal ResourceRequest(Object asset) { loadedAsset = asset; }
        public Object asset { get { return loadedAsset; } }
    }
}
