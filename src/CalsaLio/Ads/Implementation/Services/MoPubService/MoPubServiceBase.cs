/*
 * Holds the SDK state shared by the banner and full-screen services. The first service constructed
 * starts MoPub with its config's app ID and applies consent, and the static flags stop later
 * constructions from starting it again. Later instances keep the first config but apply their
 * consent.
 */
using CalsaLio.Ads.Implementation.Configs;
using UnityEngine;

namespace CalsaLio.Ads.Implementation.Services.MoPubService
{
    public abstract class MoPubServiceBase
    {
        public const string PROVIDER_ID = "mopub";
        public string ProviderID => PROVIDER_ID;

        protected static bool isInitialised;
        protected static AdsProviderConfig config;

        /// <summary>
        /// Stops a second initialisation while the first is still waiting for the SDK callback.
        /// </summary>
        private static bool isInitializing;

        #region LifeCycle

        protected MoPubServiceBase(AdsProviderConfig newConfig, bool consent)
        {
            if (!isInitialised && !isInitializing)
            {
                MoPubManager.OnSdkInitalizedEvent += OnInitComplete;
                isInitializing = true;
                config = newConfig;
                MoPubAndroid.InitializeSdk(config.AppID);
            }
            SetConsent(consent);
        }

        #endregion

        #region Callbacks

        private void OnInitComplete(string adUnitID)
        {
            Debug.LogFormat("[MoPubServiceBase] MoPub init completed {0} - {1}", adUnitID, MoPub.SdkName);
            isInitialised = true;
            isInitializing = false;
        }

        #endregion

        public void SetConsent(bool consent)
        {
            if(consent)
                MoPubAndroid.PartnerApi.GrantConsent();
            else
                MoPubAndroid.PartnerApi.RevokeConsent();
        }
    }
}
