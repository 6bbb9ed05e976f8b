// Stand-in for the Unity engine's Application: the folders the host sets, level loads, the
// system's language (from LANG) and URLs, which are reported rather than opened.
namespace UnityEngine
{
    public static class Application
    {
        public static string persistentDataPath = ".";
        public static string dataPath = ".";
        public static string identifier = "game.idiom";

        public static SystemLanguage systemLanguage
        {
            get
            {
                string lang = System.Environment.GetEnvironmentVariable("LC_ALL");
                if (string.IsNullOrEmpty(lang))
                    lang = System.Environment.GetEnvironmentVariable("LANG") ?? string.Empty;
                if (lang.StartsWith("zh_TW") || lang.StartsWith("zh_HK") || lang.StartsWith("zh_Hant"))
                    return SystemLanguage.ChineseTraditional;
                return lang.StartsWith("zh") ? SystemLanguage.ChineseSimplified : SystemLanguage.English;
            }
        }

        public static void LoadLevel(string name) { SceneManagement.SceneManager.LoadScene(name); }

        public static void OpenURL(string url) { Engine.Report("open url: " + url); }
    }
}
