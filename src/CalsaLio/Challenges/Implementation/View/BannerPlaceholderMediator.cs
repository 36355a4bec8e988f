/*
 * Keeps the placeholder's height matched to the banner ad. It listens for banner show and hide
 * signals. On register it also asks the ads model whether a banner is already up and, if so, uses
 * the last banner height at once. Both listeners are removed when the mediator is removed.
 */
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.API.Models;
using CalsaLio.Ads.API.Signals;
using CalsaLio.Strange;

namespace CalsaLio.Challenges.Implementation.View
{
    public class BannerPlaceholderMediator : HMediator<BannerPlaceholder>
    {
        [Inject] private IBannerAdsModel bannerAdsModel;
        [Inject] private BannerShowSignal bannerShowSignal;
        [Inject] private BannerHideSignal bannerHideSignal;

        public override void OnRegister()
        {
            bannerShowSignal.AddListener(OnBannerShow);
            bannerHideSignal.AddListener(OnBannerHide);
            
            // Without this check, a placeholder created while a banner is showing would stay at
            // zero height until the next show signal.
            if (bannerAdsModel.IsBannerShown)
            {
                Show(bannerAdsModel.LastShownBannerHeight);
            }
        }

        private void OnBannerHide()
        {
            View.Hide();
        }

        private void OnBannerShow(AdShowData adShowData, float height)
        {
            Show(height);
        }

        private void Show(float height)
        {
            View.Show(height);
        }

        public override void OnRemove()
        {
            bannerShowSignal.RemoveListener(OnBannerShow);
            bannerHideSignal.RemoveListener(OnBannerHide);
        }
    }
}
