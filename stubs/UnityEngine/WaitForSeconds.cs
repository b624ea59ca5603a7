// Stand-in for Unity's WaitForSeconds: a coroutine wait in scaled time.
namespace UnityEngine
{
    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
