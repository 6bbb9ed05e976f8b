// Stand-in for the Unity engine's UI Text; its preferred height grows with its lines.
namespace UnityEngine.UI
{
    public class Text : Graphic
    {
        public string text = string.Empty;
        public int fontSize = 40;

        public float preferredHeight { get { return text.Split('\n').Length * fontSize * 1.2f; } }
    }
}
