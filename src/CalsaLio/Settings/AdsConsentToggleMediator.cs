/*
 * Initialises the toggle from the stored ads consent before the base registration runs. On each
 * change it writes the new value back to the consent store and passes it on to the fullscreen ads
 * model.
 */
using CalsaLio.Ads.API.Models;
using CalsaLio.GDPR.API;
using CalsaLio.Strange;

namespace CalsaLio.Settings
{
    public class AdsConsentToggleMediator : HToggleMediator<AdsConsentToggle>
    {
        [Inject]
        private IFullscreenAdsModel fullscreenAdsModel;

        public override void OnRegister()
        {
            Setup(PlayerConsents.GetAdsConsent());
            base.OnRegister();
        }

        protected override void OnClick(bool value)
        {
            PlayerConsents.SetAdsConsent(value);
            fullscreenAdsModel.SetConsent(value);
        }
    }
}
