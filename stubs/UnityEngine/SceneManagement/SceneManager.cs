// Stand-in for the Unity engine's SceneManager: the scene is replaced by the host's build of it at
// the end of the frame.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { Engine.RequestScene(sceneName); }
    }
}
