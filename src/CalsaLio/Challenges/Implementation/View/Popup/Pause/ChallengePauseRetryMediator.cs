/*
 * Handles retry from pause. It hides the popup, then dispatches the retry signal with the
 * challenge id that this button holds.
 */
using CalsaLio.Challenges.API.Models;
using CalsaLio.Challenges.API.Signals;

namespace CalsaLio.Challenges.Implementation.View.Popup.Pause
{
    public class ChallengePauseRetryMediator : ChallengePopupButtonMediatorBase<ChallengePauseRetryButton>
    {
        [Inject] private ChallengeRetrySignal challengeRetrySignal;
        
        protected override void OnClick()
        {
            base.OnClick();
            challengeRetrySignal.Dispatch(ChallengeId);
        }
    }
}
