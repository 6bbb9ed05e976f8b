// Stand-in for the Unity engine's Camera; nothing is rendered.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
    }
}
