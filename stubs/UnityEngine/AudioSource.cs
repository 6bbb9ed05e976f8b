// Stand-in for the Unity engine's AudioSource: what it plays is reported, not heard.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;

        public void Play() { Engine.Report("music: " + (clip == null ? "none" : clip.name) + (loop ? " (loop)" : string.Empty)); }

        public void PlayOneShot(AudioClip sound) { Engine.Report("sound: " + (sound == null ? "none" : sound.name)); }
    }
}
