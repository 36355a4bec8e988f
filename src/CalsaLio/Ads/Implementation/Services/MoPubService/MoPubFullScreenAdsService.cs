/*
 * Routes interstitial and rewarded requests to one of two shared implementations and relays their
 * completion and click events outward. Both implementations live in a static list built once, so
 * every instance of this service drives the same objects. The constructor loads their plugins and
 * subscribes to them. Once the SDK reports initialisation, callbacks are attached and every
 * configured placement that an implementation accepts gets its first load request.
 */
using System.Collections.Generic;
using System.Linq;
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.Implementation.Configs;
using CalsaLio.Utils.Extensions;
using JetBrains.Annotations;
using UnityEngine.Events;

namespace CalsaLio.Ads.Implementation.Services.MoPubService
{
    [UsedImplicitly]
    public class MoPubFullScreenAdsService : MoPubServiceBase, IFullscreenAdsProviderService
    {
        public event UnityAction<AdResultData> OnAdComplete;
        public event UnityAction<AdShowData>   OnAdClick;

        /// <summary>
        /// Order matters: a placement is matched against the interstitial implementation before the
        /// rewarded one.
        /// </summary>
        private static readonly List<MoPubAdImplementationBase> fullscreenImplementations;

        #region Service region

        public MoPubFullScreenAdsService(AdsProviderConfig config, bool consent) : base(config, consent)
        {
            foreach (var implementation in fullscreenImplementations)
            {
                implementation.Load(config);

                implementation.OnAdComplete += CompleteAd;
                implementation.OnAdClick += ClickAd;
            }

            // After the loads, so that with the SDK already initialised the placements are
            // requested from loaded implementations.
            if (isInitialised)
                OnInitComplete(string.Empty);
            else
                MoPubManager.OnSdkInitalizedEvent += OnInitComplete;
        }

        #endregion

        static MoPubFullScreenAdsService()
        {
            fullscreenImplementations = new List<MoPubAdImplementationBase>
            {
                new MoPubInterstitialImplementation(),
                new MoPubRewardedImplementation()
            };
        }

        #region Callbacks

        private void CompleteAd(AdResultData result)
        {
            OnAdComplete.Dispatch(result);
        }

        private void ClickAd(AdShowData data)
        {
            OnAdClick.Dispatch(data);
        }

        #endregion

        private MoPubAdImplementationBase GetImplementationForPlacement(AdPlacement placement)
        {
            // Returns null when no implementation accepts the placement, which makes IsAdReady and
            // TryShowAd return false.
            return fullscreenImplementations.FirstOrDefault(x => x.CanHandlePlacement(placement));
        }

        public bool IsAdReady(AdPlacement placement)
        {
            // Reports not ready until the SDK itself is initialised, whatever the implementation's
            // own status.
            if (!MoPubAndroid.IsSdkInitialized)
                return false;

            var impl = GetImplementationForPlacement(placement);
            return impl != null && impl.IsAdReady(placement);
        }

        public bool TryShowAd(AdPlacement placement)
        {
            var impl = GetImplementationForPlacement(placement);

            return impl != null && impl.TryShowAd(placement);
        }

        private void OnInitComplete(string adUnitID)
        {
            // Callbacks are attached before placements are requested, so load results arriving
            // from those requests are caught.
            AttachCallbacks();
            InitPlacements();
        }

        private void AttachCallbacks()
        {
            foreach (var fullscreenImplementation in fullscreenImplementations)
            {
                fullscreenImplementation.AttachCallbacks();
            }
        }

        private void InitPlacements()
        {
            // Placements that no implementation handles are skipped by the null-conditional call.
            foreach (var data in config.Placements)
            {
                var impl = GetImplementationForPlacement(data.Placement);
                impl?.InitPlacement(data.ID);
            }
        }
    }
}
