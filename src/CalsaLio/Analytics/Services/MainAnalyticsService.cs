/*
 * Fans each event out to several analytics backends, built lazily on the first logged event. They
 * are built from AnalyticsConfig in the order HBI, AppsFlyer, Firebase, and every event is
 * forwarded in that order. The HBI service also supplies UserId, so UserId works only after an
 * event has been logged with the config present. ClearData forwards only to backends that
 * implement IClearData, and does nothing before the first event.
 */
using System.Collections.Generic;
using CalsaLio.Config;
using JetBrains.Annotations;
using UnityEngine;

namespace CalsaLio.Analytics.Services
{
    [UsedImplicitly]
    public class MainAnalyticsService : IAnalyticsService, IAnalyticsUserID, IClearData
    {
        [Inject] private IConfigService config;

        public string UserId => userIDService.UserId;

        private IAnalyticsUserID userIDService;
        private bool initialized;
        private readonly List<IAnalyticsService> services = new List<IAnalyticsService>();

        public void LogEvent(AnalyticsEvent e)
        {
            // Building on first use, rather than at construction, means the injected config
            // service is already available.
            TryInit();
            Debug.LogFormat("[Analytics] Sending analytics event: {0}.", e);

            foreach (var service in services)
                service.LogEvent(e);
        }

        public void LogMonetizationEvent(MonetizationAnalyticsEvent e)
        {
            TryInit();
            Debug.LogFormat("[Analytics] Sending monetization analytics event: {0}.", e);

            foreach (var service in services)
                service.LogMonetizationEvent(e);
        }

        public void ClearData()
        {
            foreach (var service in services)
                if (service is IClearData clearData)
                    clearData.ClearData();
        }

        private void TryInit()
        {
            if (!initialized)
                Init();
        }

        private void Init()
        {
            var analyticsConfig = config.GetConfig<AnalyticsConfig>();

            if (analyticsConfig != null)
            {
                // The same HBI instance is both a logging backend and the user ID source.
                var hbiService = new HBIAnalyticsService(analyticsConfig.HBI);
                services.Add(hbiService);
                userIDService = hbiService;
                services.Add(new AppsFlyerAnalyticsService(analyticsConfig.AppsFlyer, config.GetConfig<AppIdentificationConfig>()));
                services.Add(new FirebaseAnayticsService());
            }
            else
            {
                Debug.LogError("[Init] Analytics config not found.");
            }

            // Set even when the config is missing, so no retry happens and later events reach no
            // backend.
            initialized = true;
        }
    }
}
