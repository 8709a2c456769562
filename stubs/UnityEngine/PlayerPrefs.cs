// Stand-in for the Unity engine's PlayerPrefs, kept in memory for the run.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            return ints.GetValueOrDefault(key);
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }
    }
}
