// Stand-in for the Unity engine's KeyCode.
namespace UnityEngine
{
    public enum KeyCode
    {
        Escape
    }
}
