// Stand-in for Unity's Resources and TextAsset (UnityEngine): assets read from "<project root>/Assets/Resources/<path>.<any extension>".
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        byte[] data;

        internal TextAsset(string name, byte[] bytes) { this.name = name; data = bytes; }

        public byte[] bytes { get { return data; } }
        public string text { get { return Encoding.UTF8.GetString(data); } }
        public override string ToString() { return text; }
    }

    public class Resources
    {
        public static string RootPath { get { return Path.Combine(Application.projectRootPath, "Assets", "Resources"); } }

        public static Object Load(string path)
        {
            string file = FindFile(path);
            return file == null ? null : AssetFiles.Load(file);
        }

        static string FindFile(string path)
        {
            string full = Path.Combine(RootPath, path.Replace('\\', '/'));
            string dir = Path.GetDirectoryName(full), name = Path.GetFileName(full);
            if (!Directory.Exists(dir)) return null;
            return Directory.GetFiles(dir)
                .Where(f => !f.EndsWith(".meta"))
                .OrderBy(f => f.Length)
                .FirstOrDefault(f => Path.GetFileName(f) == name || Path.GetFileNameWithoutExtension(f) == name);
        }

        // Each Load reads the file afresh and nothing is cached, so there is nothing to release.
        public static void UnloadAsset(Object assetToUnload) { }
    }
}
