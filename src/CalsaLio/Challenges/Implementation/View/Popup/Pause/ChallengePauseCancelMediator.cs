/*
 * Handles quitting from pause. It hides the popup, restarts the game, signals the cancel, then
 * reopens the challenges window.
 */
using CalsaLio.Challenges.API.Signals;
using CalsaLio.Core.Signals;

namespace CalsaLio.Challenges.Implementation.View.Popup.Pause
{
    public class ChallengePauseCancelMediator : ChallengePopupButtonMediatorBase<ChallengePauseCancelButton>
    {
        [Inject] private ChallengeCancelSignal challengeCancelSignal;
        [Inject] private GameRestartSignal gameRestart;
        [Inject] private ShowChallengesWindowSignal showChallengesWindowSignal;
        
        protected override void OnClick()
        {
            base.OnClick();
            gameRestart.Dispatch();
            // Unlike the ok mediators, the restart is dispatched before this mediator's own
            // signal.
            challengeCancelSignal.Dispatch();
            showChallengesWindowSignal.Dispatch();
        }
    }
}
