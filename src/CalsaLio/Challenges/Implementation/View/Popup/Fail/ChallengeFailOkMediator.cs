/*
 * Handles leaving a failed challenge. It hides the popup, reports the click, restarts the game,
 * then reopens the challenges window.
 */
using CalsaLio.Challenges.API.Signals;
using CalsaLio.Core.Signals;

namespace CalsaLio.Challenges.Implementation.View.Popup.Fail
{
    public class ChallengeFailOkMediator : ChallengePopupButtonMediatorBase<ChallengeFailOkButton>
    {
        [Inject] private ShowChallengesWindowSignal showChallengesWindowSignal;
        [Inject] private GameRestartSignal gameRestart;
        [Inject] private ChallengeFailOkClickSignal clickSignal;

        protected override void OnClick()
        {
            base.OnClick();
            clickSignal.Dispatch();
            gameRestart.Dispatch();
            showChallengesWindowSignal.Dispatch();
        }
    }
}
