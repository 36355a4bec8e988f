/*
 * Hides the popup, then dispatches the start signal with this button's id; the challenges window
 * also hears that signal and hides itself.
 */
using CalsaLio.Challenges.API.Signals;

namespace CalsaLio.Challenges.Implementation.View.Popup.Start
{
    public class ChallengeStartMediator : ChallengePopupButtonMediatorBase<ChallengeStartButton>
    {
        [Inject] private ChallengeStartSignal challengeStartSignal;
        
        protected override void OnClick()
        {
            base.OnClick();
            challengeStartSignal.Dispatch(ChallengeId);
        }
    }
}
