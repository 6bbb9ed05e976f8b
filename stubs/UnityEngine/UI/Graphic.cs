// Stand-in for the Unity engine's UI Graphic: a colored element; nothing is drawn.
namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }
}
