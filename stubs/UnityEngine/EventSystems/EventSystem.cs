// Stand-in for the Unity engine's EventSystem, so that its namespace exists; input comes from the
// host instead.
namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
    }
}
