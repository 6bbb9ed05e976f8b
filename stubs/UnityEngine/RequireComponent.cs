// Stand-in for the Unity engine's RequireComponent attribute.
namespace UnityEngine
{
    [System.AttributeUsage(System.AttributeTargets.Class)]
    public class RequireComponent : System.Attribute
    {
        public RequireComponent(System.Type type) { }
    }
}
