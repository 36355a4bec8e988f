/*
 * Contract for the switch that decides whether ads run at all and for each placement. Init wires
 * it to the fullscreen and banner ad models, and a UnityAction event reports each change to the
 * enabled status.
 */
using CalsaLio.Ads.API.Data;
using UnityEngine.Events;

namespace CalsaLio.Ads.API.Models
{
    public interface IAdsEnabledModel
    {
        bool AreAdsEnabled { get; }

        event UnityAction<bool> adsStatusChangedEvent;

        bool ShouldShowRewardedPlacement(AdPlacement placement);

        void Init
        (
            IFullscreenAdsModel fullscreenAdsModel,
            IBannerAdsModel bannerAdsModel
        );

        void EnableAds(bool isEnabled);

        bool IsAdEnabled(AdPlacement placement);
    }
}
