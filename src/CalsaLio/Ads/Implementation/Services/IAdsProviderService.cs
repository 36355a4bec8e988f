/*
 * Contracts for the ad network adapters beneath the ad models. Every provider has an id and
 * accepts consent. Fullscreen providers check readiness, try to show ads, and raise events for
 * completion and clicks. Banner providers create and destroy banners for a placement and raise
 * events for show, click and hide. The show event carries a float.
 */
using CalsaLio.Ads.API.Data;
using UnityEngine.Events;

namespace CalsaLio.Ads.Implementation.Services {
    public interface IAdsProviderService {
        string ProviderID { get; }

        void SetConsent(bool consent);
    }

    public interface IFullscreenAdsProviderService : IAdsProviderService {
        event UnityAction<AdResultData> OnAdComplete;
        event UnityAction<AdShowData>  OnAdClick;

        bool IsAdReady(AdPlacement placement);
        bool TryShowAd(AdPlacement placement);
    }

    public interface IBannerAdsProviderService : IAdsProviderService {
        event UnityAction<float> OnBannerShow;
        event UnityAction OnBannerClick;
        event UnityAction OnBannerHide;

        void CreateBanner(AdPlacement placement);
        void DestroyBanner(AdPlacement placement);
    }
}
