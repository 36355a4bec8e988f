/*
 * Handles leaving a completed challenge. It hides the popup, reports the click, restarts the game
 * and reopens the challenges window, in that order.
 */
using CalsaLio.Challenges.API.Signals;
using CalsaLio.Core.Signals;

namespace CalsaLio.Challenges.Implementation.View.Popup.Complete
{
    public class ChallengeCompleteOkMediator : ChallengePopupButtonMediatorBase<ChallengeCompleteOkButton>
    {
        [Inject] private ShowChallengesWindowSignal showChallengesWindowSignal;
        [Inject] private GameRestartSignal gameRestart;
        [Inject] private ChallengeCompleteOkClickSignal clickSignal;

        protected override void OnClick()
        {
            base.OnClick();
            clickSignal.Dispatch();
            gameRestart.Dispatch();
            showChallengesWindowSignal.Dispatch();
        }
    }
}
