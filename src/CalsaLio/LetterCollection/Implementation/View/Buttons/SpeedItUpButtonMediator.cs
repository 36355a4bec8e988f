/*
 * Enables the button while WordData.IsTimerBoostEnabled holds. It rechecks on register and each
 * time the speed-up signal fires. A click only asks the ads model for the SpeedUpWordTimer
 * placement and changes nothing here.
 */
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.API.Models;
using CalsaLio.LetterCollection.API;
using CalsaLio.LetterCollection.API.Signals;
using CalsaLio.Strange;

namespace CalsaLio.LetterCollection.Implementation.View.Buttons {
    /// <summary>
    /// Enabled while the word timer can still be cut; a click shows the rewarded ad, whose end
    /// OnSpeedItUpAdCommand handles.
    /// </summary>
    public class SpeedItUpButtonMediator : HButtonMediator<SpeedItUpButton> {
        [Inject] private ILetterQuestModel lettersModel;
        [Inject] private IFullscreenAdsModel fullscreenAdsModel;
        [Inject] private OnSpeedItUpExecutedSignal onSpeedItUpExecuted;

        public override void OnRegister() {
            base.OnRegister();
            // The state is rechecked only on register and on this signal, so other changes to the
            // word timer show after the next speed-up or re-registration.
            onSpeedItUpExecuted.AddListener(Refresh);
            Refresh();
        }

        public override void OnRemove() {
            onSpeedItUpExecuted.RemoveListener(Refresh);
            base.OnRemove();
        }

        protected override void OnClick() {
            fullscreenAdsModel.TryShowAd(AdPlacement.SpeedUpWordTimer);
        }

        private void Refresh() {
            if (lettersModel.WordData.IsTimerBoostEnabled) {
                View.EnableButton();
            }
            else {
                View.DisableButton();
            }
        }
    }
}
