// Stand-in for the Unity engine's UI Image.
namespace UnityEngine.UI
{
    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1;
    }
}
