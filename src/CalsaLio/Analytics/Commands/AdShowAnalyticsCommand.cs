/*
 * Each show sends an impression event; a rewarded one also sends video started, so a Custom show
 * logs two events and a Default or Restart show one.
 */
using CalsaLio.Ads.API.Data;
using CalsaLio.Analytics.Extensions;
using CalsaLio.Strange;

namespace CalsaLio.Analytics.Commands
{
    /// <summary>
    /// Logs a fullscreen ad impression with its ad type, and a rewarded video start.
    /// </summary>
    public class AdShowAnalyticsCommand : HCommand
    {
        [Inject]
        private IAnalyticsService analytics;

        [Inject]
        private AnalyticsEventFactory factory;

        [Inject]
        private AdShowData showData;

        public override void Execute()
        {
            analytics.LogEvent(factory.CreateEvent(AnalyticsCategory.Advertisement.AD_IMPRESSION).Parameter(AnalyticsCategory.Advertisement.AD_TYPE, showData.placement.ToAdType()));
            if (showData.placement.IsRewarded())
                analytics.LogEvent(factory.CreateEvent(AnalyticsCategory.Monetization.VIDEO_STARTED).ST1(AnalyticsCategory.MONETIZATION).ST2(showData.placement.ToString()));
        }
    }
}
