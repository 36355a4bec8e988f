using System.Collections;
using CalsaLio.Core.Signals;
using CalsaLio.Utils;
using JetBrains.Annotations;
using UnityEngine;

namespace CalsaLio.GameplayUI.Continue
{
    /// <summary>
    /// The continue offer's countdown, run each frame on CoroutineManager in unscaled time. A
    /// stopped timer stays on and resumes where it halted; a spent one cannot start until Reset.
    /// </summary>
    [UsedImplicitly]
    public class ContinueTimerModel : IContinueTimerModel
    {
        private const float CONTINUE_DURATION = 5f;

        [Inject] public OnContinueStartSignal OnStart { get; private set; }
        [Inject] public OnContinueUpdateSignal OnUpdate { get; private set; }
        [Inject] public OnContinueCompleteSignal OnComplete { get; private set; }
        [Inject] private GameContinueSignal gameContinue { get; set; }

        /// <summary>
        /// A field, not a property: the struct is advanced in place.
        /// </summary>
        private ContinueProgress progress;
        private Coroutine countdown;

        public bool IsOn { get; private set; }

        public void Init()
        {
            progress = new ContinueProgress(CONTINUE_DURATION);
        }

        public bool TryStartTimer()
        {
            if (progress.TimeLeft <= 0)
            {
                return false;
            }
            StopTimer();
            IsOn = true;
            countdown = CoroutineManager.StartCoroutine(Countdown());
            OnStart.Dispatch();
            return true;
        }

        public void StopTimer()
        {
            if (countdown != null)
            {
                CoroutineManager.StopCoroutine(countdown);
                countdown = null;
            }
        }

        /// <summary>
        /// The ad was watched: the offer ends and the game goes on.
        /// </summary>
        public void Continue()
        {
            Reset();
            gameContinue.Dispatch();
        }

        /// <summary>
        /// The offer is declined: it ends as if the time had run out.
        /// </summary>
        public void Skip()
        {
            StopTimer();
            Complete();
        }

        public void Reset()
        {
            StopTimer();
            progress.Reset();
            IsOn = false;
        }

        private IEnumerator Countdown()
        {
            while (progress.TimeLeft > 0)
            {
                yield return null;
                progress.UpdateTimePassed();
                OnUpdate.Dispatch(progress);
            }
            countdown = null;
            Complete();
        }

        private void Complete()
        {
            IsOn = false;
            OnComplete.Dispatch();
        }
    }
}
