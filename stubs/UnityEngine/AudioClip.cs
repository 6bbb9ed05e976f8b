// Stand-in for the Unity engine's AudioClip: only its name; nothing is heard.
namespace UnityEngine
{
    public class AudioClip : Object
    {
    }
}
