/*
 * Mirrors the base mediator's show and hide decisions into the button's IsButtonActive flag,
 * starting from the config's enabled setting; a false flag also hides the button instantly, while
 * true only marks it as available.
 */
using CalsaLio.Purchases.Implementation.RemoveAds;

namespace CalsaLio.GameplayUI.BottomMenu
{
    public class RemoveAdsBottomButtonMediator: RemoveAdsButtonMediatorBase<RemoveAdsBottomButton>
    {
        public override void OnRegister()
        {
            base.OnRegister();
            View.IsButtonActive = removeAdsConfig.IsButtonEnabled;
        }

        protected override void Hide()
        {
            base.Hide();
            View.IsButtonActive = false;
        }

        protected override void Show()
        {
            base.Show();
            View.IsButtonActive = true;
        }
    }
}
