// Stand-in for More Effective Coroutines (MEC): coroutines of IEnumerator<float> stepped by the host's
// frames; a yielded value is the time to go on at.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace MEC
{
    public struct CoroutineHandle
    {
        internal int id;
    }

    public static class Timing
    {
        private class Running
        {
            internal int id;
            internal IEnumerator<float> routine;
            internal float resumeAt;
            internal bool done;
        }

        private static readonly List<Running> running = new List<Running>();
        private static int lastId;

        private static float LocalTime { get { return Time.time; } }

        public static CoroutineHandle RunCoroutine(IEnumerator<float> coroutine)
        {
            Running r = new Running { id = ++lastId, routine = coroutine };
            running.Add(r);
            Step(r);
            return new CoroutineHandle { id = r.id };
        }

        public static float WaitForSeconds(float waitTime)
        {
            return LocalTime + waitTime;
        }

        public static int KillCoroutines(CoroutineHandle handle)
        {
            return running.RemoveAll(r => r.id == handle.id);
        }

        private static void Step(Running r)
        {
            bool more = false;
            Engine.Call(() => more = r.routine.MoveNext());
            r.done = !more;
            if (more)
            {
                r.resumeAt = r.routine.Current;
            }
        }

        internal static void Step()
        {
            foreach (Running r in running.ToList())
            {
                if (running.Contains(r) && LocalTime >= r.resumeAt - 1e-4f)
                {
                    Step(r);
                }
            }
            running.RemoveAll(r => r.done);
        }

        internal static void Reset()
        {
            running.Clear();
        }
    }
}
