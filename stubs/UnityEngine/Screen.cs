// Stand-in for the Unity engine's Screen, whose size the host sets.
namespace UnityEngine
{
    public static class Screen
    {
        public static int width = 720;
        public static int height = 1280;
    }
}
