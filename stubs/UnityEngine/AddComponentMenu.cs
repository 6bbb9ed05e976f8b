// Stand-in for the Unity engine's AddComponentMenu attribute.
namespace UnityEngine
{
    [System.AttributeUsage(System.AttributeTargets.Class)]
    public class AddComponentMenu : System.Attribute
    {
        public AddComponentMenu(string menuName) { }
    }
}
