// Stand-in for the Unity engine's Input: a key the host presses is down for the next frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        static HashSet<KeyCode> s_pressed = new HashSet<KeyCode>();
        static HashSet<KeyCode> s_down = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key) { return s_down.Contains(key); }

        public static void Press(KeyCode key) { s_pressed.Add(key); }

        internal static void NextFrame()
        {
            s_down = s_pressed;
            s_pressed = new HashSet<KeyCode>();
        }
    }
}
