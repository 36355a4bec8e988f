/*
 * Base of the MoPub fullscreen implementations: keeps the config and which ad units hold a loaded
 * ad, maps units to placements, requests ads (now or after a delay) and raises the result and
 * click events.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.Implementation.Configs;
using CalsaLio.Utils;
using CalsaLio.Utils.Extensions;
using UnityEngine;
using UnityEngine.Events;

namespace CalsaLio.Ads.Implementation.Services.MoPubService
{
    internal abstract class MoPubAdImplementationBase
    {
        /// <summary>
        /// The wait before a request made with a delay of -1, so a failing unit is not asked again
        /// at once.
        /// </summary>
        private const float DEFAULT_REQUEST_DELAY = 5f;

        public event UnityAction<AdResultData> OnAdComplete;
        public event UnityAction<AdShowData> OnAdClick;

        public string ProviderID => MoPubServiceBase.PROVIDER_ID;

        protected AdsProviderConfig config;
        protected string[] loadedPlacementIDs;
        protected readonly AdsPlacementsStatus adsPlacementsStatus = new AdsPlacementsStatus();

        /// <summary>
        /// The service that loads the shared implementation takes it over: the listeners of the
        /// services built before it are dropped.
        /// </summary>
        public virtual void Load(AdsProviderConfig config)
        {
            this.config = config;
            OnAdComplete = null;
            OnAdClick = null;
        }

        public abstract void AttachCallbacks();
        public abstract bool CanHandlePlacement(AdPlacement placement);
        public abstract void InitPlacement(string adUnitID);
        public abstract bool TryShowAd(AdPlacement placement);
        protected abstract void RequestMoPubAd(string adUnitID);

        public virtual bool IsAdReady(AdPlacement placement)
        {
            return adsPlacementsStatus.GetStatus(config, placement);
        }

        protected string[] GetPlacementsIDs(AdPlacement placement)
        {
            return config.Placements.Where(x => x.Placement == placement).Select(x => x.ID).ToArray();
        }

        protected void OnAdLoaded(string adUnitID)
        {
            adsPlacementsStatus.SetStatus(adUnitID, true);
        }

        /// <summary>
        /// 0 requests now; -1 waits the default delay.
        /// </summary>
        protected void RequestAd(string adUnitID, float secondsToWait)
        {
            if (secondsToWait == 0f)
                RequestMoPubAd(adUnitID);
            else
                CoroutineManager.StartCoroutine(RequestAdLater(adUnitID, secondsToWait < 0f ? DEFAULT_REQUEST_DELAY : secondsToWait));
        }

        private IEnumerator RequestAdLater(string adUnitID, float secondsToWait)
        {
            yield return new WaitForSecondsRealtime(secondsToWait);
            RequestMoPubAd(adUnitID);
        }

        protected AdPlacement? GetPlacement(AdsProviderConfig config, string adUnitID)
        {
            return config.Placements.FirstOrDefault(x => x.ID == adUnitID)?.Placement;
        }

        protected string GetAdUnitID(AdsProviderConfig config, AdPlacement placement)
        {
            return config.GetAdPlacementData(placement)?.ID;
        }

        protected void CompleteAd(AdResultData result)
        {
            OnAdComplete.Dispatch(result);
        }

        protected void ClickAd(AdShowData data)
        {
            OnAdClick.Dispatch(data);
        }
    }

    /// <summary>
    /// Which ad units hold a loaded ad.
    /// </summary>
    internal class AdsPlacementsStatus
    {
        private readonly Dictionary<string, bool> loaded = new Dictionary<string, bool>();

        public void SetStatus(string adUnitID, bool isLoaded)
        {
            loaded[adUnitID] = isLoaded;
        }

        public bool GetStatus(AdsProviderConfig config, AdPlacement placement)
        {
            var data = config.GetAdPlacementData(placement);
            return data != null && loaded.TryGetValue(data.ID, out bool isLoaded) && isLoaded;
        }
    }
}
