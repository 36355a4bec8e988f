/*
 * Fullscreen ads over the provider service: shows an ad only where ads are enabled, records the
 * show in the session and lifetime statistics, and raises the show, result and click signals.
 */
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.API.Models;
using CalsaLio.Ads.API.Signals;
using CalsaLio.Ads.Implementation.Services;
using CalsaLio.Statistics.API;
using JetBrains.Annotations;
using UnityEngine;

namespace CalsaLio.Ads.Implementation.Models
{
    [UsedImplicitly]
    public class FullscreenAdsModel : IFullscreenAdsModel
    {
        /// <summary>
        /// Public so callers such as ShowCustomAdCommand and InterstitialsDisplayModel can attach
        /// one-shot listeners with AddOnce to the same singleton signal that the bound commands
        /// answer.
        /// </summary>
        [Inject] public OnAdCompleteSignal OnAdComplete { get; private set; }
        [Inject] private OnAdShowSignal onAdShow;
        [Inject] private OnAdClickSignal onAdClick;
        [Inject] private IAdsEnabledModel adsEnabledModel;
        [Inject] private ISessionStatistics sessionStatistics;
        [Inject] private ILifetimeStatistics lifetimeStatistics;

        private IFullscreenAdsProviderService provider;

        /// <summary>
        /// Must run before any other member, as provider stays null until then; InitAdsCommand
        /// calls it.
        /// </summary>
        public void Init(IFullscreenAdsProviderService provider)
        {
            this.provider = provider;
            provider.OnAdComplete += OnProviderAdComplete;
            provider.OnAdClick += OnProviderAdClick;
        }

        public bool IsAdReady(AdPlacement placement)
        {
            // Both checks must pass: with ads removed, a loaded Default ad still gives false,
            // while the rewarded Custom placement can give true.
            return adsEnabledModel.IsAdEnabled(placement) && provider.IsAdReady(placement);
        }

        public bool TryShowAd(AdPlacement placement)
        {
            // The enabled check comes first, so the provider is never asked to show a disabled
            // placement; a false return leaves statistics and signals untouched.
            if (!adsEnabledModel.IsAdEnabled(placement) || !provider.TryShowAd(placement))
                return false;

            // Statistics are updated before the show signal, so anything answering that signal
            // already sees this ad counted.
            RecordShow(placement);
            onAdShow.Dispatch(new AdShowData(placement, provider.ProviderID));
            return true;
        }

        public string GetProviderId()
        {
            return provider.ProviderID;
        }

        public void SetConsent(bool consent)
        {
            provider.SetConsent(consent);
        }

        /// <summary>
        /// Detaches this model from the provider, so a model made after a restart takes its results.
        /// </summary>
        public void ResetCallbacks()
        {
            provider.OnAdComplete -= OnProviderAdComplete;
            provider.OnAdClick -= OnProviderAdClick;
        }

        private void RecordShow(AdPlacement placement)
        {
            lifetimeStatistics.AdsDisplayedCount++;
            // Every placement that is not Default or Restart, Custom for one, is recorded in the
            // rewarded fields.
            if (placement.IsInterstitial())
            {
                // realtimeSinceStartup keeps running while the time scale is paused, so paused
                // time counts towards the gap InterstitialsDisplayModel measures.
                sessionStatistics.AdsTimeStatistics.LastInterstitialAdTime = Time.realtimeSinceStartup;
                // Storing the current count lets the due check subtract it: shown at 7 with
                // deathsAndLevelsBetweenAds 3, the count must reach 10 before this ad alone allows
                // another.
                sessionStatistics.AdsDeathsAndLevelsStatistics.LastInterstitialCount = sessionStatistics.DeathsAndLevelsCount;
            }
            else
            {
                sessionStatistics.AdsTimeStatistics.LastRewardedAdTime = Time.realtimeSinceStartup;
                sessionStatistics.AdsDeathsAndLevelsStatistics.LastRewardedCount = sessionStatistics.DeathsAndLevelsCount;
            }
        }

        private void OnProviderAdComplete(AdResultData resultData)
        {
            // Provider results pass on unchanged, so the music restore and continue commands run,
            // and AddOnce listeners fire once.
            OnAdComplete.Dispatch(resultData);
        }

        private void OnProviderAdClick(AdShowData showData)
        {
            onAdClick.Dispatch(showData);
        }
    }
}
