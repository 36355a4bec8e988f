/*
 * Handles retry after a failure. It hides the popup, then dispatches the retry signal with the
 * challenge id that the content container gave this button.
 */
using CalsaLio.Challenges.API.Models;
using CalsaLio.Challenges.API.Signals;

namespace CalsaLio.Challenges.Implementation.View.Popup.Fail
{
    public class ChallengeFailRetryMediator : ChallengePopupButtonMediatorBase<ChallengeFailRetryButton>
    {
        [Inject] private ChallengeRetrySignal challengeRetrySignal;
        
        protected override void OnClick()
        {
            base.OnClick();
            challengeRetrySignal.Dispatch(ChallengeId);
        }
    }
}
