// Stand-in for UnityEngine.MonoBehaviour and its coroutines: the host (Engine) calls Awake, OnEnable,
// Start, Update, FixedUpdate, OnDisable and OnDestroy by name, and steps coroutines each frame.
using System;
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Component
    {
        internal bool awoken;
        internal bool enabledNow;
        internal bool started;

        public Coroutine StartCoroutine(string methodName)
        {
            return StartCoroutine((IEnumerator)FindMethod(GetType(), methodName).Invoke(this, null));
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine co = new Coroutine { owner = this, routine = routine };
            Engine.coroutines.Add(co);
            co.Step();
            return co;
        }

        internal void Send(string message)
        {
            MethodInfo m = FindMethod(GetType(), message);
            if (m != null)
            {
                Engine.Call(() => m.Invoke(this, null));
            }
        }

        internal static MethodInfo FindMethod(Type type, string name)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (m != null)
                {
                    return m;
                }
            }
            return null;
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double resumeAt;
        internal bool done;

        internal void Step()
        {
            bool more = false;
            Engine.Call(() => more = routine.MoveNext());
            if (!more)
            {
                done = true;
                return;
            }
            object wait = routine.Current;
            // Both wait types count on the same clock, and any other yielded value, including
            // another Coroutine, gives no wait. In Unity, WaitForSeconds follows scaled time and
            // yielding a Coroutine waits until it finishes.
            resumeAt = Engine.now + (wait is WaitForSeconds w ? w.seconds : wait is WaitForSecondsRealtime r ? r.seconds : 0f);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForSecondsRealtime
    {
        internal readonly float seconds;
        public WaitForSecondsRealtime(float time) { seconds = time; }
    }
}
