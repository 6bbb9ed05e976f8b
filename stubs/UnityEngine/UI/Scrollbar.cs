// Stand-in for the Unity engine's UI Scrollbar.
namespace UnityEngine.UI
{
    public class Scrollbar : Behaviour
    {
        public float value;
    }
}
