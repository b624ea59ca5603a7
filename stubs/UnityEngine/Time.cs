// Stand-in for Unity's Time: the frame loop sets deltaTime, already scaled by timeScale.
namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime;
    }
}
