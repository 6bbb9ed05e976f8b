// Stand-in for the Unity engine's PlayerPrefs: kept in the file playerprefs.txt under
// persistentDataPath, written on every change.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, int> s_prefs;
        static string s_path;

        static Dictionary<string, int> Prefs()
        {
            string path = Path.Combine(Application.persistentDataPath, "playerprefs.txt");
            if (path != s_path)
            {
                s_path = path;
                s_prefs = new Dictionary<string, int>();
                if (File.Exists(path))
                    foreach (string line in File.ReadAllLines(path))
                        s_prefs[line.Split('=')[0]] = int.Parse(line.Split('=')[1]);
            }
            return s_prefs;
        }

        public static int GetInt(string key, int defaultValue)
        {
            int value;
            return Prefs().TryGetValue(key, out value) ? value : defaultValue;
        }

        /// <summary>
        /// Every SetInt rewrites the whole file, whereas Unity's PlayerPrefs writes to disk only on
        /// Save or when the application quits.
        /// </summary>
        public static void SetInt(string key, int value)
        {
            Prefs()[key] = value;
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, int> pair in s_prefs)
                lines.Add(pair.Key + "=" + pair.Value);
            File.WriteAllLines(s_path, lines);
        }
    }
}
