// Stand-in for the Unity engine's TextAsset: a text file's contents.
namespace UnityEngine
{
    public class TextAsset : Object
    {
        public readonly string text;

        public TextAsset(string text) { this.text = text; }

        public override string ToString() { return text; }
    }
}
