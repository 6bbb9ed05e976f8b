// Stand-in for the Unity engine's Debug: Log appends to Player.log under persistentDataPath.
namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            System.IO.File.AppendAllText(System.IO.Path.Combine(Application.persistentDataPath, "Player.log"), message + "\n");
        }
    }
}
