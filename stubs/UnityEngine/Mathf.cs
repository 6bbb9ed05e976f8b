// Stand-in for the Unity engine's Mathf.
namespace UnityEngine
{
    public static class Mathf
    {
        public static float Round(float f) { return (float)System.Math.Round(f, System.MidpointRounding.ToEven); }

        public static int RoundToInt(float f) { return (int)Round(f); }

        public static int FloorToInt(float f) { return (int)System.Math.Floor(f); }
    }
}
