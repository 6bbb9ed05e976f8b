// Stand-in for the Unity engine's RectTransform: a Transform with a size.
namespace UnityEngine
{
    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }
}
