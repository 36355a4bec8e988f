/*
 * The banner over the provider service: created only while ads are enabled; keeps whether it is
 * shown and its last height, and raises the banner show, hide and click signals.
 */
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.API.Models;
using CalsaLio.Ads.API.Signals;
using CalsaLio.Ads.Implementation.Services;
using JetBrains.Annotations;

namespace CalsaLio.Ads.Implementation.Models
{
    [UsedImplicitly]
    public class BannerAdsModel : IBannerAdsModel
    {
        [Inject] private BannerShowSignal bannerShow;
        [Inject] private BannerHideSignal bannerHide;
        [Inject] private BannerClickSignal bannerClick;
        [Inject] private IAdsEnabledModel adsEnabledModel;

        private IBannerAdsProviderService provider;

        public bool IsBannerShown { get; private set; }
        public float LastShownBannerHeight { get; private set; }

        public void Init(IBannerAdsProviderService provider)
        {
            this.provider = provider;
            provider.OnBannerShow += OnBannerShow;
            provider.OnBannerClick += OnBannerClick;
        }

        public void CreateBanner()
        {
            if (adsEnabledModel.IsAdEnabled(AdPlacement.Banner))
                provider.CreateBanner(AdPlacement.Banner);
        }

        /// <summary>
        /// The provider never reports a hidden banner, so the hide signal is raised here.
        /// </summary>
        public void DestroyBanner()
        {
            provider.DestroyBanner(AdPlacement.Banner);
            if (!IsBannerShown)
                return;
            IsBannerShown = false;
            bannerHide.Dispatch();
        }

        public void SetConsent(bool consent)
        {
            provider.SetConsent(consent);
        }

        public void ResetCallbacks()
        {
            provider.OnBannerShow -= OnBannerShow;
            provider.OnBannerClick -= OnBannerClick;
        }

        private void OnBannerShow(float height)
        {
            IsBannerShown = true;
            LastShownBannerHeight = height;
            bannerShow.Dispatch(new AdShowData(AdPlacement.Banner, provider.ProviderID), height);
        }

        private void OnBannerClick()
        {
            bannerClick.Dispatch();
        }
    }
}
