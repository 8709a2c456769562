// Stand-in for the Unity engine's MonoBehaviour and its frame loop: Step plays one frame, as the
// engine does, advancing Time and resuming the coroutines that are due.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Component
    {
        private static readonly List<(MonoBehaviour owner, IEnumerator frames)> routines =
            new List<(MonoBehaviour owner, IEnumerator frames)>();
        private bool awake;

        /// <summary>
        /// Plays one frame. Returns whether any coroutine is still pending.
        /// </summary>
        public static bool Step()
        {
            Time.time += Time.deltaTime;
            foreach (var routine in routines.ToArray())
            {
                if (routines.Contains(routine) && !routine.frames.MoveNext())
                {
                    routines.Remove(routine);
                }
            }
            return routines.Count > 0;
        }

        /// <summary>
        /// Runs the routine up to its first yield now, and the rest on later frames.
        /// </summary>
        internal static void Run(MonoBehaviour owner, IEnumerator routine)
        {
            IEnumerator frames = Frames(routine);
            if (frames.MoveNext())
            {
                routines.Add((owner, frames));
            }
        }

        /// <summary>
        /// Turns a coroutine into one step a frame: a WaitForSeconds waits that much game time, any
        /// other yield one frame.
        /// </summary>
        private static IEnumerator Frames(IEnumerator routine)
        {
            while (routine.MoveNext())
            {
                float wakeTime = Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0);
                do
                {
                    yield return null;
                }
                while (Time.time < wakeTime);
            }
        }

        public void StartCoroutine(IEnumerator routine)
        {
            Run(this, routine);
        }

        public void StopAllCoroutines()
        {
            routines.RemoveAll(routine => routine.owner == this);
        }

        /// <summary>
        /// Calls Awake the first time, then OnEnable, where the behaviour has them.
        /// </summary>
        internal void Enable()
        {
            if (!awake)
            {
                awake = true;
                Call("Awake");
            }
            Call("OnEnable");
        }

        private void Call(string method)
        {
            BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            GetType().GetMethod(method, flags)?.Invoke(this, null);
        }
    }
}
