// Stand-in for the Unity engine's Time: the game time, which MonoBehaviour.Step advances.
namespace UnityEngine
{
    public static class Time
    {
        public static float time;
        public static float deltaTime = 0.02f;
        public static float fixedDeltaTime = 0.02f;
    }
}
