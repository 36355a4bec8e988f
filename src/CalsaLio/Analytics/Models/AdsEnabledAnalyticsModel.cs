/*
 * Once Init is called, subscribes to the ads model's adsStatusChangedEvent and logs each change as
 * an ads_status event under monetization, with the new bool as the ADS_STATUS parameter.
 */
using CalsaLio.Ads.API.Models;
using JetBrains.Annotations;

namespace CalsaLio.Analytics.Models
{
    /// <summary>
    /// Logs each change of the ads status, e.g. ads removed by a purchase.
    /// </summary>
    [UsedImplicitly]
    public class AdsEnabledAnalyticsModel
    {
        [Inject]
        private IAnalyticsService analytics = null;

        [Inject]
        private AnalyticsEventFactory factory = null;

        [Inject]
        private IAdsEnabledModel adsEnabledModel = null;

        public void Init()
        {
            adsEnabledModel.adsStatusChangedEvent += OnAdsStatusChanged;
        }

        /// <summary>
        /// Only changes raised after Init are logged; the status at the time Init runs is not sent.
        /// </summary>
        private void OnAdsStatusChanged(bool areAdsEnabled)
        {
            analytics.LogEvent(factory.CreateEvent("ads_status")
                .ST1(AnalyticsCategory.MONETIZATION)
                .Parameter(AnalyticsParam.ADS_STATUS, areAdsEnabled));
        }
    }
}
