// Stand-in for the Unity engine's Sprite: only its name; nothing is drawn.
namespace UnityEngine
{
    public class Sprite : Object
    {
    }
}
