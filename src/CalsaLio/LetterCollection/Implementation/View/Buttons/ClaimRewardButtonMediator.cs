/*
 * Shows the claim button only while WordData.IsClaimAvailable holds. It rechecks on register,
 * after every collected letter and after each claim. The listeners added in OnRegister are removed
 * in OnRemove, so a removed view gets no further refresh calls.
 */
using CalsaLio.LetterCollection.API;
using CalsaLio.LetterCollection.Implementation.Signals;
using CalsaLio.Strange;

namespace CalsaLio.LetterCollection.Implementation.View.Buttons {
    /// <summary>
    /// Visible while the finished word can be claimed; a click claims it.
    /// </summary>
    public class ClaimRewardButtonMediator : HButtonMediator<ClaimRewardButton> {
        [Inject] private ILetterQuestModel lettersModel;
        [Inject] private OnLetterCollectedSignal onLetterCollected;
        [Inject] private OnWordClaimedSignal onWordClaimed;

        public override void OnRegister() {
            base.OnRegister();
            onLetterCollected.AddListener(OnLetterCollected);
            onWordClaimed.AddListener(Refresh);
            // Sets the right visibility at once instead of waiting for the first signal.
            Refresh();
        }

        public override void OnRemove() {
            onLetterCollected.RemoveListener(OnLetterCollected);
            onWordClaimed.RemoveListener(Refresh);
            base.OnRemove();
        }

        protected override void OnClick() {
            lettersModel.ClaimWord();
        }

        /// <summary>
        /// The letter signal carries a char that visibility does not depend on, so it is dropped
        /// here.
        /// </summary>
        private void OnLetterCollected(char letter) {
            Refresh();
        }

        private void Refresh() {
            View.gameObject.SetActive(lettersModel.WordData.IsClaimAvailable);
        }
    }
}
