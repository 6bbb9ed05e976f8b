// Stand-in for the Unity engine's WWW, for the app package's own files only:
// jar:file://<dataPath>!/<entry> reads <entry> in the package folder.
namespace UnityEngine
{
    public class WWW
    {
        public readonly byte[] bytes;
        public readonly bool isDone;

        public WWW(string url)
        {
            string[] parts = url.Substring("jar:file://".Length).Split(new string[] { "!/" }, 2, System.StringSplitOptions.None);
            bytes = System.IO.File.ReadAllBytes(System.IO.Path.Combine(parts[0], parts[1]));
            isDone = true;
        }
    }
}
