// Stand-in for Unity's Application: the save folder is named by the SAVE_DIR setting.
namespace UnityEngine
{
    public static class Application
    {
        public static string persistentDataPath => System.Environment.GetEnvironmentVariable("SAVE_DIR") ?? ".";
    }
}
