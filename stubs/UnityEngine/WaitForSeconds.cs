// Stand-in for the Unity engine's WaitForSeconds: a coroutine's wait in game time.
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
