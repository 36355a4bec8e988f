/*
 * Loads, shows and reports interstitial ads for placements that count as interstitial. Load
 * registers the plugin for the Restart placement's ad units once. After SDK initialisation each
 * placement is marked not ready and requested. Every show or failure marks its unit not ready and
 * requests the next ad, so one is prepared for the following show. Dismissal reports Finished,
 * failure reports Failed, and clicks are relayed, each tagged with the placement found for the
 * unit ID.
 */
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.Implementation.Configs;
using UnityEngine.Events;

namespace CalsaLio.Ads.Implementation.Services.MoPubService
{
    internal class MoPubInterstitialImplementation : MoPubAdImplementationBase
    {
        public override void Load(AdsProviderConfig config)
        {
            base.Load(config);

            // Only the first Load fills loadedPlacementIDs, so the plugin is loaded once for this
            // shared instance.
            if (loadedPlacementIDs == null || loadedPlacementIDs.Length == 0)
            {
                loadedPlacementIDs = GetPlacementsIDs(AdPlacement.Restart);

                MoPubAndroid.LoadInterstitialPluginsForAdUnits(loadedPlacementIDs);
            }
        }

        public override void AttachCallbacks()
        {
            // Removed first: the implementation is shared, so each service built later attaches
            // it again.
            MoPubManager.OnInterstitialShownEvent -= OnInterstitialShown;
            MoPubManager.OnInterstitialShownEvent   += OnInterstitialShown;
            MoPubManager.OnInterstitialLoadedEvent -= OnAdLoaded;
            MoPubManager.OnInterstitialLoadedEvent  += OnAdLoaded;
            MoPubManager.OnInterstitialFailedEvent -= OnInterstitialFailed;
            MoPubManager.OnInterstitialFailedEvent  += OnInterstitialFailed;
            MoPubManager.OnInterstitialDismissedEvent -= OnInterstitialDismissed;
            MoPubManager.OnInterstitialDismissedEvent += OnInterstitialDismissed;
            MoPubManager.OnInterstitialClickedEvent -= OnInterstitialClicked;
            MoPubManager.OnInterstitialClickedEvent += OnInterstitialClicked;
        }

        #region Callbacks

        private void OnInterstitialShown(string adUnitID)
        {
            // The shown ad is used up, so the unit is marked not ready and a replacement is
            // requested straight away.
            adsPlacementsStatus.SetStatus(adUnitID, false);
            RequestAd(adUnitID, -1f);
        }

        private void OnInterstitialFailed(string adUnitID, string message)
        {
            adsPlacementsStatus.SetStatus(adUnitID, false);
            RequestAd(adUnitID, -1f);
            var placement = GetPlacement(config, adUnitID);
            // An ad unit missing from config is reported as AdPlacement.Default, so a listener
            // still gets a result.
            CompleteAd(new AdResultData(placement ?? AdPlacement.Default, AdResult.Failed, ProviderID));
        }

        private void OnInterstitialDismissed(string adUnitID)
        {
            var placement = GetPlacement(config, adUnitID);
            CompleteAd(new AdResultData(placement ?? AdPlacement.Default, AdResult.Finished, ProviderID));
        }

        private void OnInterstitialClicked(string adUnitID)
        {
            var placement = GetPlacement(config, adUnitID);
            ClickAd(new AdShowData(placement ?? AdPlacement.Default, ProviderID));
        }

        #endregion

        public override bool CanHandlePlacement(AdPlacement placement)
        {
            return placement.IsInterstitial();
        }

        public override void InitPlacement(string adUnitID)
        {
            adsPlacementsStatus.SetStatus(adUnitID, false);
            RequestAd(adUnitID, 0f);
        }

        public override bool TryShowAd(AdPlacement placement)
        {
            // When nothing is loaded, a request is made for the placement's unit if it has one,
            // and returning false lets the caller go on without an ad.
            if (!IsAdReady(placement))
            {
                var adUnitID = GetAdUnitID(config, placement);
                if (!string.IsNullOrEmpty(adUnitID))
                    RequestAd(GetAdUnitID(config, placement), -1f);
                return false;
            }

            ShowAdForPlacement(placement);
            return true;
        }

        protected override void RequestMoPubAd(string adUnitID)
        {
            MoPubAndroid.RequestInterstitialAd(adUnitID, string.Empty, string.Empty);
        }

        private void ShowAdForPlacement(AdPlacement placement)
        {
            var adUnitID = GetAdUnitID(config, placement);
            adsPlacementsStatus.SetStatus(adUnitID, false);
            if (!string.IsNullOrEmpty(adUnitID))
                MoPubAndroid.ShowInterstitialAd(adUnitID);
        }
    }
}
