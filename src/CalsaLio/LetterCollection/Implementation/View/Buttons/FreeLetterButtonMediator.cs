/*
 * Enables the button while LetterData.IsFreeLetterAvailable and disables it otherwise, rechecking
 * on register and after every collected letter. A click only asks the ads model for the FreeLetter
 * placement and gives no letter itself. The button therefore changes state when the resulting
 * letter's collection signal arrives, not at the click.
 */
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.API.Models;
using CalsaLio.LetterCollection.API;
using CalsaLio.LetterCollection.Implementation.Signals;
using CalsaLio.Strange;

namespace CalsaLio.LetterCollection.Implementation.View.Buttons {
    /// <summary>
    /// Enabled while a free letter can still be had for the word; a click shows the rewarded ad,
    /// whose end OnFreeLetterAdCommand handles.
    /// </summary>
    public class FreeLetterButtonMediator : HButtonMediator<FreeLetterButton> {
        [Inject] private ILetterQuestModel lettersModel;
        [Inject] private IFullscreenAdsModel fullscreenAdsModel;
        [Inject] private OnLetterCollectedSignal onLetterCollected;

        public override void OnRegister() {
            base.OnRegister();
            onLetterCollected.AddListener(OnLetterCollected);
            Refresh();
        }

        public override void OnRemove() {
            onLetterCollected.RemoveListener(OnLetterCollected);
            base.OnRemove();
        }

        protected override void OnClick() {
            // The result of TryShowAd is not used, so the button keeps its state whether or not an
            // ad shows.
            fullscreenAdsModel.TryShowAd(AdPlacement.FreeLetter);
        }

        private void OnLetterCollected(char letter) {
            Refresh();
        }

        /// <summary>
        /// Enable and disable rather than hide, so the button stays in place while a free letter is
        /// unavailable.
        /// </summary>
        private void Refresh() {
            if (lettersModel.LetterData.IsFreeLetterAvailable) {
                View.EnableButton();
            }
            else {
                View.DisableButton();
            }
        }
    }
}
