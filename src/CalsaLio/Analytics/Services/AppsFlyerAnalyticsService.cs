/*
 * The AppsFlyer attribution backend. There is no SDK here, so it logs what it would send, under
 * its dev key and the iOS app id.
 */
using CalsaLio.Config;
using UnityEngine;

namespace CalsaLio.Analytics.Services
{
    public class AppsFlyerAnalyticsService : IAnalyticsService
    {
        private readonly AFAnalyticsConfig config;
        private readonly AppIdentificationConfig appIdentification;

        public AppsFlyerAnalyticsService(AFAnalyticsConfig config, AppIdentificationConfig appIdentification)
        {
            this.config = config;
            this.appIdentification = appIdentification;
        }

        public void LogEvent(AnalyticsEvent e)
        {
            Debug.LogFormat("[AppsFlyer] {0} {1}: {2}", config.devKey, appIdentification.IOSAppId, e);
        }

        public void LogMonetizationEvent(MonetizationAnalyticsEvent e)
        {
            Debug.LogFormat("[AppsFlyer] {0} {1}: monetization {2}", config.devKey, appIdentification.IOSAppId, e);
        }
    }
}
