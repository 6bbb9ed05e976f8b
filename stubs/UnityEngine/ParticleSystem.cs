// Stand-in for the Unity engine's ParticleSystem; nothing is drawn.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        public bool isPaused { get; private set; }

        public void Pause() { isPaused = true; }
    }
}
