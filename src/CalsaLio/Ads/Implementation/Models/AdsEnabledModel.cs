/*
 * Whether ads run, kept in player prefs (on by default). Rewarded placements stay enabled when ads
 * are removed, since the player asks for them; removing ads also takes the banner down.
 */
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.API.Models;
using CalsaLio.Utils.Extensions;
using CalsaLio.Utils.PlayerPrefs;
using JetBrains.Annotations;
using UnityEngine.Events;

namespace CalsaLio.Ads.Implementation.Models
{
    [UsedImplicitly]
    public class AdsEnabledModel : IAdsEnabledModel
    {
        private readonly BoolPP adsEnabled = new BoolPP("CalsaLio.Ads.AdsEnabled", true);

        private IBannerAdsModel bannerAdsModel;

        public bool AreAdsEnabled => adsEnabled;

        public event UnityAction<bool> adsStatusChangedEvent;

        public void Init(IFullscreenAdsModel fullscreenAdsModel, IBannerAdsModel bannerAdsModel)
        {
            this.bannerAdsModel = bannerAdsModel;
        }

        public bool ShouldShowRewardedPlacement(AdPlacement placement)
        {
            return placement.IsRewarded();
        }

        /// <summary>
        /// Always stored, so a value read before clearing prefs can be written back; only a change
        /// is reported.
        /// </summary>
        public void EnableAds(bool isEnabled)
        {
            bool changed = AreAdsEnabled != isEnabled;
            adsEnabled.Value = isEnabled;
            if (!changed)
                return;
            if (!isEnabled && bannerAdsModel != null)
                bannerAdsModel.DestroyBanner();
            adsStatusChangedEvent.Dispatch(isEnabled);
        }

        public bool IsAdEnabled(AdPlacement placement)
        {
            return AreAdsEnabled || ShouldShowRewardedPlacement(placement);
        }
    }
}
