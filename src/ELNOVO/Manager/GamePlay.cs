/*
 * Counts whole seconds of play in iPlayTime with one MEC coroutine that adds 1 after each
 * one-second wait. StartTiming sets the count to zero and kills the previous timer before starting
 * a new one, so starting twice in one scene leaves a single timer. OnDestroy kills the timer with
 * the scene.
 */
using System.Collections.Generic;
using MEC;

namespace ELNOVO.Manager
{
    public class GamePlay : Singleton<GamePlay>
    {
        public int iPlayTime = 0;       // seconds since the game started

        private CoroutineHandle timingHandle;

        protected override void OnDestroy()
        {
            // MEC coroutines outlive the object: stop the timer with the scene
            StopTimingHandle();
            base.OnDestroy();
        }

        public void StartTiming()
        {
            iPlayTime = 0;
            StopTimingHandle();
            timingHandle = Timing.RunCoroutine(PlayTiming());
        }

        public void StopTimingHandle()
        {
            Timing.KillCoroutines(timingHandle);
        }

        private IEnumerator<float> PlayTiming()
        {
            while (true)
            {
                yield return Timing.WaitForSeconds(1f);
                iPlayTime++;
            }
        }
    }
}
