// Stand-in for the Unity engine's Resources: the file of that name under the Resources folder, any
// extension (.png gives a Sprite, .wav an AudioClip, other files a TextAsset), or a prefab the host
// built.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        public static string folder = "Resources";
        static Dictionary<string, Object> s_loaded = new Dictionary<string, Object>();

        public static void AddPrefab(string path, GameObject prefab)
        {
            Engine.s_roots.Remove(prefab);
            s_loaded[path] = prefab;
        }

        public static Object Load(string path)
        {
            Object found;
            if (s_loaded.TryGetValue(path, out found))
                return found;
            string dir = Path.Combine(folder, Path.GetDirectoryName(path));
            string[] files = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*") : new string[0];
            if (files.Length == 0)
                return null;
            string ext = Path.GetExtension(files[0]);
            found = ext == ".png" ? new Sprite() : ext == ".wav" ? (Object)new AudioClip() : new TextAsset(File.ReadAllText(files[0]));
            found.name = Path.GetFileName(path);
            s_loaded[path] = found;
            return found;
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path) as T;
        }
    }
}
