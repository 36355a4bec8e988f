/*
 * Shows bottom-centre banners through the MoPub Android plugin, raising OnBannerShow with the
 * banner's screen height when an ad loads and OnBannerClick when it is clicked. The banner plugin
 * is loaded once per process for the configured banner unit, guarded by a static flag. SDK
 * callbacks are attached only after the shared SDK initialisation in the base class has completed.
 * CreateBanner and DestroyBanner do nothing until that plugin load has happened.
 */
using DeviseDisplay;
using CalsaLio.Ads.API;
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.Implementation.Configs;
using CalsaLio.Utils.Extensions;
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.Events;

namespace CalsaLio.Ads.Implementation.Services.MoPubService
{
    [UsedImplicitly]
    public class MoPubBannerAdsService : MoPubServiceBase, IBannerAdsProviderService
    {
        public event UnityAction<float> OnBannerShow;
        public event UnityAction        OnBannerClick;
        public event UnityAction        OnBannerHide;

        /// <summary>
        /// Static, so the plugin load runs once however many instances are built; it stays false
        /// when the config has no banner placement, which leaves CreateBanner and DestroyBanner as
        /// no-ops.
        /// </summary>
        private static bool isPluginInitialized;

        /// <summary>
        /// The instance whose handlers are on the SDK's static events; a newer one takes them over.
        /// </summary>
        private static MoPubBannerAdsService attachedService;

        #region Service region

        public MoPubBannerAdsService(AdsProviderConfig config, bool consent)
            : base(config, consent)
        {
            // The base constructor has already started SDK initialisation; if that finished
            // earlier, callbacks are attached at once, otherwise on the SDK-initialised event.
            if (isInitialised)
                OnInitComplete(string.Empty);
            else
                MoPubManager.OnSdkInitalizedEvent += OnInitComplete;

            TryLoadBannerPlugins();
        }

        private void TryLoadBannerPlugins()
        {
            var data = config.GetAdPlacementData(AdPlacement.Banner);
            if (data != null && !isPluginInitialized)
            {
                MoPubAndroid.LoadBannerPluginsForAdUnits(new[]
                {
                    data.ID
                });
                isPluginInitialized = true;
            }
        }

        #endregion

        #region Callbacks

        private void OnInitComplete(string adUnitID)
        {
            attachedService?.DetachCallbacks();
            attachedService = this;
            MoPubManager.OnAdLoadedEvent   += OnAdLoadedEvent;
            MoPubManager.OnAdFailedEvent   += OnAdFailedEvent;
            MoPubManager.OnAdClickedEvent  += OnAdClickedEvent;
            MoPubManager.OnAdExpandedEvent += OnAdExpandedEvent;
            MoPubManager.OnAdCollapsedEvent += OnAdCollapsedEvent;
        }

        private void DetachCallbacks()
        {
            MoPubManager.OnAdLoadedEvent   -= OnAdLoadedEvent;
            MoPubManager.OnAdFailedEvent   -= OnAdFailedEvent;
            MoPubManager.OnAdClickedEvent  -= OnAdClickedEvent;
            MoPubManager.OnAdExpandedEvent -= OnAdExpandedEvent;
            MoPubManager.OnAdCollapsedEvent -= OnAdCollapsedEvent;
        }

        private void OnAdLoadedEvent(string adUnitId, float height)
        {
            var scaleFactor = DeviceDisplay.ScaleFactor;
            // Adds the bottom safe-area offset to the scaled banner height; for example,
            // safeArea.y 48, height 50 and scale 2 give 48 + 100 = 148 for listeners.
            var scaledHeight = Screen.safeArea.y + height * scaleFactor;
            OnBannerShow.Dispatch(scaledHeight);
            Debug.LogFormat("OnAdLoadedEvent: {0}, {1}", adUnitId, height);
        }

        private void OnAdCollapsedEvent(string adUnitId)
        {
            Debug.LogFormat("OnAdCollapsedEvent: {0}", adUnitId);
        }

        private void OnAdExpandedEvent(string adUnitId)
        {
            Debug.LogFormat("OnAdExpandedEvent: {0}", adUnitId);
        }

        private void OnAdClickedEvent(string adUnitId)
        {
            OnBannerClick.Dispatch();
            Debug.LogFormat("OnAdClickedEvent: {0}", adUnitId);
        }

        private void OnAdFailedEvent(string adUnitId, string errorMsg)
        {
            Debug.LogFormat("OnAdFailedEvent: {0}, {1}", adUnitId, errorMsg);
        }

        #endregion

        void IBannerAdsProviderService.CreateBanner(AdPlacement placement)
        {
            // Guards on the plugin load; the placement must have config data, because its ID is
            // read without a null check.
            if (!isPluginInitialized)
                return;
            var id = config.GetAdPlacementData(placement).ID;
            MoPubAndroid.CreateBanner(id, MoPubBase.AdPosition.BottomCenter);
        }

        void IBannerAdsProviderService.DestroyBanner(AdPlacement placement)
        {
            if (!isPluginInitialized)
                return;
            var id = config.GetAdPlacementData(placement).ID;
            MoPubAndroid.DestroyBanner(id);
        }
    }
}
