/*
 * Ties the skip button's visibility to the continue offer: it starts hidden, shows when the
 * countdown starts, and hides when the game ends or continues. A click skips the timer, which
 * completes the offer.
 */
using CalsaLio.Core.Signals;
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.Continue
{
    /// <summary>
    /// Shown while the continue offer runs; a click declines it, which ends the game.
    /// </summary>
    public class SkipContinueButtonMediator : HButtonMediator<SkipContinueButton>
    {
        [Inject] private IContinueTimerModel continueTimer { get; set; }
        [Inject] private GameEndSignal gameEnd { get; set; }
        [Inject] private GameContinueSignal gameContinue { get; set; }

        public override void OnRegister()
        {
            base.OnRegister();
            continueTimer.OnStart.AddListener(Show);
            gameEnd.AddListener(Hide);
            gameContinue.AddListener(Hide);
            // Hidden without animation at registration, so the button appears only after a
            // countdown starts.
            View.Hide(false);
        }

        public override void OnRemove()
        {
            base.OnRemove();
            continueTimer.OnStart.RemoveListener(Show);
            gameEnd.RemoveListener(Hide);
            gameContinue.RemoveListener(Hide);
        }

        protected override void OnClick()
        {
            continueTimer.Skip();
        }
    }
}
