// Stand-in for DOTween (DG.Tweening): a tween or sequence plays to its end on the next frame:
// its end values are set and its OnComplete is called.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public class Tween
    {
        internal Action end;
        internal TweenCallback onComplete;

        internal void Finish()
        {
            end?.Invoke();
            onComplete?.Invoke();
        }
    }

    public class Tweener : Tween { }

    public class Sequence : Tween { }

    public static class DOTween
    {
        private static readonly List<Tween> playing = new List<Tween>();

        public static Sequence Sequence()
        {
            return Play(new Sequence());
        }

        internal static T Play<T>(T tween) where T : Tween
        {
            playing.Add(tween);
            return tween;
        }

        internal static void Stop(Tween tween)
        {
            playing.Remove(tween);
        }

        internal static void Step()
        {
            List<Tween> ending = playing.ToList();
            playing.Clear();
            foreach (Tween t in ending)
            {
                Engine.Call(t.Finish);
            }
        }

        internal static void Reset()
        {
            playing.Clear();
        }
    }

    public static class TweenSettingsExtensions
    {
        // The sequence now plays the tween: it ends when the sequence does.
        public static Sequence Append(this Sequence s, Tween t)
        {
            DOTween.Stop(t);
            s.end += t.Finish;
            return s;
        }

        /// <summary>
        /// isIndependentUpdate is ignored here. In DOTween, true makes the tween run on unscaled
        /// time, so it is not affected by Time.timeScale.
        /// </summary>
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween
        {
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return DOTween.Play(new Tweener { end = () => target.localScale = new Vector3(endValue, endValue, endValue) });
        }

        // A punch ends where it began.
        public static Tweener DOPunchScale(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1f)
        {
            return DOTween.Play(new Tweener());
        }
    }
}
