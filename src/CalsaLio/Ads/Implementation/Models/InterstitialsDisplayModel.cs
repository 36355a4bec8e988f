/*
 * Shows an interstitial when one is due (enough time and enough deaths and levels since the last
 * ad of any kind, per InterstitialsConfig) and calls back when it has ended, or at once when none
 * shows.
 */
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.API.Models;
using CalsaLio.Ads.Implementation.Configs;
using CalsaLio.Config;
using CalsaLio.Statistics.API;
using CalsaLio.Utils.Extensions;
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.Events;

namespace CalsaLio.Ads.Implementation.Models
{
    [UsedImplicitly]
    public class InterstitialsDisplayModel
    {
        [Inject] private IFullscreenAdsModel fullscreenAdsModel;
        [Inject] private ISessionStatistics sessionStatistics;
        [Inject] private IConfigService configService;

        public void TryShowAd(AdPlacement placement, UnityAction onDone)
        {
            if (IsAdDue() && fullscreenAdsModel.TryShowAd(placement))
                fullscreenAdsModel.OnAdComplete.AddOnce(result => onDone.Dispatch());
            else
                onDone.Dispatch();
        }

        private bool IsAdDue()
        {
            var config = configService.GetConfig<InterstitialsConfig>();
            return Time.realtimeSinceStartup - sessionStatistics.AdsTimeStatistics.LastAdTime >= config.secondsBetweenAds
                && sessionStatistics.DeathsAndLevelsCount - sessionStatistics.AdsDeathsAndLevelsStatistics.LastAdDeathsAndLevelsCount >= config.deathsAndLevelsBetweenAds;
        }
    }
}
