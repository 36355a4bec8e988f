/*
 * Loads, shows and reports rewarded video ads. Every rewarded placement is folded onto the
 * Currency placement, so one ad unit serves them all, while shownPlacement keeps the placement the
 * caller asked for so that results and clicks name it. A reward callback sets a flag that is
 * cleared when a video is shown and read on close: Finished if the reward arrived, Skipped
 * otherwise. Readiness checks, shows, failures and initialisation all lead back to TryRequestAd,
 * which reloads the unit.
 */
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.Implementation.Configs;
using UnityEngine;
using UnityEngine.Events;

namespace CalsaLio.Ads.Implementation.Services.MoPubService
{
    internal class MoPubRewardedImplementation : MoPubAdImplementationBase
    {
        private const AdPlacement DEFAULT_REWARDED_PLACEMENT = AdPlacement.Currency;

        /// <summary>
        /// Set on every TryShowAd call, even one that shows nothing, and used by the close, click
        /// and failed-to-play callbacks.
        /// </summary>
        private AdPlacement shownPlacement;

        private RewardedVideoStatus rewardedVideoStatus;

        public override void Load(AdsProviderConfig config)
        {
            base.Load(config);

            // Only the first Load registers the plugin, and only for the Currency placement's
            // units.
            if (loadedPlacementIDs == null || loadedPlacementIDs.Length <= 0)
            {
                loadedPlacementIDs = GetPlacementsIDs(DEFAULT_REWARDED_PLACEMENT);

                MoPubAndroid.LoadRewardedVideoPluginsForAdUnits(loadedPlacementIDs);
            }
        }

        public override void AttachCallbacks()
        {
            // Removed first: the implementation is shared, so each service built later attaches
            // it again.
            MoPubManager.OnRewardedVideoShownEvent -= OnRewardedVideoShown;
            MoPubManager.OnRewardedVideoShownEvent += OnRewardedVideoShown;
            MoPubManager.OnRewardedVideoLoadedEvent -= OnAdLoaded;
            MoPubManager.OnRewardedVideoLoadedEvent += OnAdLoaded;
            MoPubManager.OnRewardedVideoFailedEvent -= OnRewardedVideoFailed;
            MoPubManager.OnRewardedVideoFailedEvent += OnRewardedVideoFailed;
            MoPubManager.OnRewardedVideoFailedToPlayEvent -= OnRewardedVideoFailedToPlay;
            MoPubManager.OnRewardedVideoFailedToPlayEvent += OnRewardedVideoFailedToPlay;
            MoPubManager.OnRewardedVideoReceivedRewardEvent -= OnRewardedVideoReceived;
            MoPubManager.OnRewardedVideoReceivedRewardEvent += OnRewardedVideoReceived;
            MoPubManager.OnRewardedVideoClosedEvent -= OnRewardedVideoClosed;
            MoPubManager.OnRewardedVideoClosedEvent += OnRewardedVideoClosed;
            MoPubManager.OnRewardedVideoClickedEvent -= OnRewardedVideoClicked;
            MoPubManager.OnRewardedVideoClickedEvent += OnRewardedVideoClicked;
        }

        public override bool IsAdReady(AdPlacement placement)
        {
            var convertedPlacement = GetMoPubPlacement(placement);
            var data = config.GetAdPlacementData(convertedPlacement);
            if (data == null)
                return false;

            var adUnitID = data.ID;
            // Both the tracked status and the SDK's own HasRewardedVideo must agree; otherwise a
            // load is requested, so polling this method also keeps an ad coming.
            if(adsPlacementsStatus.GetStatus(config, convertedPlacement) && MoPubAndroid.HasRewardedVideo(adUnitID))
                return true;

            TryRequestAd(adUnitID);
            return false;
        }

        public override bool TryShowAd(AdPlacement placement)
        {
            shownPlacement = placement;

            var convertedPlacement = GetMoPubPlacement(placement);
            // The placement is already converted here; IsAdReady converts it again, which leaves
            // it unchanged.
            if (!IsAdReady(convertedPlacement))
                return false;

            ShowAdForPlacement(convertedPlacement);
            return true;
        }

        public override bool CanHandlePlacement(AdPlacement placement)
        {
            return placement.IsRewarded();
        }

        public override void InitPlacement(string adUnitID)
        {
            adsPlacementsStatus.SetStatus(adUnitID, false);
            TryRequestAd(adUnitID, 0f);
        }

        #region Callbacks

        private void OnRewardedVideoShown(string adUnitID)
        {
            // Clears the reward flag for the video now playing; because this is a struct,
            // assigning default resets every field.
            rewardedVideoStatus = default;
            adsPlacementsStatus.SetStatus(adUnitID, false);
            TryRequestAd(adUnitID, 0f);
        }

        private void OnRewardedVideoFailed(string adUnitID, string message)
        {
            Debug.LogFormat("[MoPubRewardedImplementation] On rewarded video failed {0} - message {1}", adUnitID,
                message);
            adsPlacementsStatus.SetStatus(adUnitID, false);
            TryRequestAd(adUnitID);
            var placement = GetPlacement(config, adUnitID);
            CompleteAd(new AdResultData(placement ?? AdPlacement.Default, AdResult.Failed, ProviderID));
        }

        private void OnRewardedVideoFailedToPlay(string adUnitID, string message)
        {
            Debug.LogFormat("[MoPubRewardedImplementation] On rewarded video failed to play {0} - message {1}", adUnitID,
                message);
            // Reports Failed without marking the unit not ready or requesting another ad.
            CompleteAd(new AdResultData(shownPlacement, AdResult.Failed, ProviderID));
        }

        private void OnRewardedVideoReceived(string adUnitID, string message, float reward)
        {
            rewardedVideoStatus.RewardedReceived = true;
        }

        private void TryRequestAd(string adUnitID, float secondsToWait = -1f)
        {
            // Maps the unit ID back to its placement and then to the shared Currency unit; an ID
            // not found in config leads to no request.
            var placement = GetPlacement(config, adUnitID);
            if (placement != null)
            {
                var convertedPlacement = GetMoPubPlacement(placement.Value);
                var unitID = GetAdUnitID(config, convertedPlacement);
                RequestAd(unitID, secondsToWait);
            }
        }

        private void OnRewardedVideoClosed(string adUnitID)
        {
            // For example, closing after the reward callback gives Finished, and closing before it
            // gives Skipped.
            var result = rewardedVideoStatus.RewardedReceived ? AdResult.Finished : AdResult.Skipped;
            CompleteAd(new AdResultData(shownPlacement, result, ProviderID));
        }

        private void OnRewardedVideoClicked(string adUnitID)
        {
            ClickAd(new AdShowData(shownPlacement, ProviderID));
        }

        #endregion

        private struct RewardedVideoStatus
        {
            public bool RewardedReceived { get; set; }
        }

        private static AdPlacement GetMoPubPlacement(AdPlacement placement)
        {
            // Any placement that counts as rewarded becomes Currency; other placements pass
            // through unchanged.
            return placement.IsRewarded() ? DEFAULT_REWARDED_PLACEMENT : placement;
        }

        private void ShowAdForPlacement(AdPlacement placement)
        {
            string adUnitID = GetAdUnitID(config, placement);
            if (!string.IsNullOrEmpty(adUnitID))
                MoPubAndroid.ShowRewardedVideo(adUnitID);
        }

        protected override void RequestMoPubAd(string adUnitID)
        {
            MoPubAndroid.RequestRewardedVideo(adUnitID);
        }
    }
}
