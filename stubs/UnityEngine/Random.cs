// Stand-in for the Unity engine's Random.
namespace UnityEngine
{
    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        public static float Range(float min, float max)
        {
            return min + (float)random.NextDouble() * (max - min);
        }

        /// <summary>
        /// Leaves the upper bound out.
        /// </summary>
        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }
}
