// Stand-in for Unity's AssetBundle (UnityEngine): a bundle is a folder (or a zip of it) holding assets under their
// lower-case asset paths; a .prefab asset is a text list "Root/Child: Full.Type.Name, ..." of objects and components.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// Bundles are read eagerly: every file's bytes go into entries at load time. An asset object
    /// is made from those bytes only on its first LoadAsset and is then cached per path. Only the
    /// synchronous loaders exist; Unity's asynchronous requests, LoadAllAssets and similar members
    /// are absent.
    /// </summary>
    public class AssetBundle : Object
    {
        static readonly List<AssetBundle> loaded = new List<AssetBundle>();

        string source;
        readonly Dictionary<string, byte[]> entries = new Dictionary<string, byte[]>();
        readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        AssetBundle() { }

        public static AssetBundle LoadFromFile(string path)
        {
            string full = Path.GetFullPath(path);
            if (loaded.Any(b => b.source == full))
            {
                Debug.LogError("The AssetBundle '" + path + "' can't be loaded because another AssetBundle with the same files is already loaded.");
                return null;
            }
            AssetBundle bundle;
            if (Directory.Exists(full))
            {
                bundle = new AssetBundle();
                foreach (string f in Directory.GetFiles(full, "*", SearchOption.AllDirectories))
                    if (!f.EndsWith(".meta"))
                        bundle.entries[Path.GetRelativePath(full, f).Replace('\\', '/').ToLowerInvariant()] = File.ReadAllBytes(f);
            }
            else if (File.Exists(full)) bundle = FromZip(File.ReadAllBytes(full));
            else bundle = null;
            if (bundle == null)
            {
                Debug.LogError("Unable to open archive file: " + path);
                return null;
            }
            bundle.source = full;
            bundle.name = Path.GetFileName(full);
            loaded.Add(bundle);
            return bundle;
        }

        public static AssetBundle LoadFromMemory(byte[] binary)
        {
            AssetBundle bundle = binary == null ? null : FromZip(binary);
            if (bundle == null)
            {
                Debug.LogError("Error while loading an AssetBundle from memory: not a bundle archive.");
                return null;
            }
            // No duplicate check happens here, unlike LoadFromFile and Unity, and no source path
            // is set, so the same bytes can be loaded any number of times.
            loaded.Add(bundle);
            return bundle;
        }

        public static AssetBundle CreateFromMemoryImmediate(byte[] binary) { return LoadFromMemory(binary); }

        static AssetBundle FromZip(byte[] data)
        {
            try
            {
                var bundle = new AssetBundle();
                using (var zip = new ZipArchive(new MemoryStream(data), ZipArchiveMode.Read))
                    foreach (ZipArchiveEntry e in zip.Entries)
                    {
                        if (e.FullName.EndsWith("/")) continue;
                        using (var s = e.Open())
                        using (var m = new MemoryStream())
                        {
                            s.CopyTo(m);
                            bundle.entries[e.FullName.ToLowerInvariant()] = m.ToArray();
                        }
                    }
                return bundle;
            }
            catch (InvalidDataException)
            {
                return null;
            }
        }

        public string[] GetAllAssetNames() { return entries.Keys.ToArray(); }

        // A name matches a full asset path or its tail, with or without the extension, in any case.
        IEnumerable<string> Match(string name)
        {
            string n = name.Replace('\\', '/').ToLowerInvariant();
            foreach (string key in entries.Keys)
            {
                string bare = StripExtension(key);
                if (key == n || bare == n || key.EndsWith("/" + n) || bare.EndsWith("/" + n)) yield return key;
            }
        }

        static string StripExtension(string path)
        {
            string ext = Path.GetExtension(path);
            return ext.Length > 0 ? path.Substring(0, path.Length - ext.Length) : path;
        }

        public Object LoadAsset(string name) { return LoadAsset(name, typeof(Object)); }

        public Object LoadAsset(string name, Type type)
        {
            if (isDestroyed) return null;
            foreach (string key in Match(name))
            {
                Object asset = Asset(key, type);
                if (type.IsInstanceOfType(asset)) return asset;
            }
            return null;
        }

        Object Asset(string key, Type type)
        {
            // A request for a type the cached object is not creates a new object and replaces the
            // cache entry. One path can therefore yield different objects across calls, whereas
            // Unity keeps one object per asset.
            if (assets.TryGetValue(key, out Object asset) && asset && (type.IsInstanceOfType(asset) || type == typeof(Object))) return asset;
            asset = AssetFiles.Create(key, entries[key], type);
            assets[key] = asset;
            return asset;
        }

        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects)
                foreach (Object asset in assets.Values) DestroyImmediate(asset);
            assets.Clear();
            loaded.Remove(this);
            isDestroyed = true;
        }

        internal static void UnloadAll()
        {
            foreach (AssetBundle b in loaded.ToList()) b.Unload(true);
        }
    }

    // Turns an asset file into an engine object: prefabs into GameObject templates, asked-for or known
    // asset types into plain objects of that type, anything else into a TextAsset.
    internal static class AssetFiles
    {
        internal static Object Load(string file) { return Create(file, File.ReadAllBytes(file), typeof(Object)); }

        internal static Object Create(string path, byte[] data, Type type)
        {
            string name = Path.GetFileNameWithoutExtension(path);
            string ext = Path.GetExtension(path).ToLowerInvariant();
            if (ext == ".prefab") return Prefab(name, Encoding.UTF8.GetString(data));
            Type t = type != typeof(Object) && typeof(Object).IsAssignableFrom(type) && type != typeof(GameObject) && !type.IsAbstract ? type : ByExtension(ext);
            // Only text and audio use the file's bytes. A font, texture, material or any other
            // type is a blank object carrying only its name, with none of the decoded content
            // Unity would give it.
            if (t == typeof(TextAsset)) return new TextAsset(name, data);
            if (t == typeof(AudioClip)) return AudioClip.FromFile(name, data);
            Object o;
            try { o = (Object)Activator.CreateInstance(t, true); }
            catch (MissingMethodException) { o = (Object)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t); }
            o.name = name;
            return o;
        }

        static Type ByExtension(string ext)
        {
            switch (ext)
            {
                case ".ttf": case ".otf": return typeof(Font);
                case ".png": case ".jpg": case ".jpeg": return typeof(Texture2D);
                case ".wav": case ".mp3": case ".ogg": return typeof(AudioClip);
                case ".mat": return typeof(Material);
                default: return typeof(TextAsset);
            }
        }

        // "Root/Child/Grandchild: Type.A, Type.B" per line; the first line is the root.
        static GameObject Prefab(string name, string text)
        {
            GameObject root = null;
            var implied = new HashSet<Transform>();
            foreach (string raw in text.Split('\n'))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                int colon = line.IndexOf(':');
                string path = (colon < 0 ? line : line.Substring(0, colon)).Trim();
                string[] types = colon < 0 ? new string[0] : line.Substring(colon + 1).Split(',').Select(s => s.Trim()).Where(s => s.Length > 0).ToArray();
                string[] parts = path.Split('/');
                GameObject go;
                if (root == null)
                {
                    go = root = new GameObject(parts[0], false) { isTemplate = true };
                }
                else
                {
                    Transform parent = root.transform;
                    for (int i = 1; i < parts.Length - 1; i++)
                    {
                        Transform next = parent.Find(parts[i]);
                        if (next == null)
                        {
                            next = new GameObject(parts[i], false).transform;
                            next.SetParentRaw(parent);
                            implied.Add(next);
                        }
                        parent = next;
                    }
                    Transform own = parent.Find(parts[parts.Length - 1]);
                    if (own != null && implied.Remove(own)) go = own.gameObject;
                    else
                    {
                        go = new GameObject(parts[parts.Length - 1], false);
                        go.transform.SetParentRaw(parent);
                    }
                }
                foreach (string typeName in types)
                {
                    Type t = FindType(typeName);
                    if (t == null) Debug.LogWarning("Prefab " + name + ": the component type " + typeName + " is missing.");
                    else go.AttachComponent(t, false);
                }
            }
            if (root == null) root = new GameObject(name, false) { isTemplate = true };
            return root;
        }

        internal static Type FindType(string fullName)
        {
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type t = a.GetType(fullName, false);
                if (t != null) return t;
            }
            foreach (string assembly in new[] { "Game", "Plugins" })
            {
                try
                {
                    Type t = Assembly.Load(assembly).GetType(fullName, false);
                    if (t != null) return t;
                }
                catch (IOException) { }
            }
            return null;
        }
    }
}
