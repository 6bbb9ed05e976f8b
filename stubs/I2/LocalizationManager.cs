// Stand-in for I2 Localization's LocalizationManager: the languages and terms of the resource
// I2Languages, a tab-separated table whose first row names the languages after its first column.
using System.Collections.Generic;
using UnityEngine;

namespace I2.Loc
{
    public static class LocalizationManager
    {
        static List<string> s_languages;
        static Dictionary<string, string[]> s_terms;
        static string s_current;

        static void Load()
        {
            if (s_languages != null)
                return;
            s_terms = new Dictionary<string, string[]>();
            string[] rows = Resources.Load("I2Languages").ToString().Replace("\r", "").Trim().Split('\n');
            s_languages = new List<string>(rows[0].Split('\t'));
            s_languages.RemoveAt(0);
            for (int i = 1; i < rows.Length; i++)
                s_terms[rows[i].Split('\t')[0]] = rows[i].Split('\t');
        }

        public static string CurrentLanguage
        {
            get { Load(); return s_current ?? s_languages[0]; }
            set { Load(); s_current = value; }
        }

        /// <summary>
        /// Only an exact name matches here and both flags are ignored; in I2,
        /// `AllowDiscartingRegion` also accepts a name that matches once its region part is
        /// dropped.
        /// </summary>
        public static bool HasLanguage(string Language, bool AllowDiscartingRegion = true, bool Initialize = true)
        {
            Load();
            return s_languages.Contains(Language);
        }

        public static string GetTermTranslation(string Term, bool FixForRTL = true, int maxLineLengthForRTL = 0)
        {
            Load();
            string[] row;
            return s_terms.TryGetValue(Term, out row) ? row[1 + s_languages.IndexOf(CurrentLanguage)] : null;
        }
    }
}
