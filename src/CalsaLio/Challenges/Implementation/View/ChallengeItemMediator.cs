/*
 * Paints its list item as done or not from the challenges model once, in Start. On click it
 * dispatches a request for that item's start popup.
 */
using CalsaLio.Challenges.API.Models;
using CalsaLio.Challenges.Implementation.Signals;
using CalsaLio.Strange;

namespace CalsaLio.Challenges.Implementation.View
{
    public class ChallengeItemMediator : HButtonMediator<ChallengeItemButton>
    {
        [Inject] private IChallengesModel challengesModel;
        [Inject] private ShowChallengeStartPopupSignal showChallengeStartPopupSignal;

        /// <summary>
        /// Unity runs Start after Instantiate returns, so the constructor's Initialize call has set
        /// ChallengeId by then; the state is not refreshed later.
        /// </summary>
        private void Start()
        {
            UpdateVewState();
        }

        private void UpdateVewState()
        {
            View.SetState(challengesModel.IsCompleted(View.ChallengeId));
        }

        protected override void OnClick()
        {
            ShowChallengeStartPopup();
        }

        private void ShowChallengeStartPopup()
        {
            showChallengeStartPopupSignal.Dispatch(View.ChallengeId);
        }
    }
}
