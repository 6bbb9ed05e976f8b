// Stand-in for the Unity engine's Time, which the frame loop (Engine) moves on.
namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }

        public static float deltaTime { get; internal set; }
    }
}
