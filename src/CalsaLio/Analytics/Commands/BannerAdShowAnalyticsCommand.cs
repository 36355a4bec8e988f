/*
 * Builds one banner-display event from the injected factory, tags it with the monetization and
 * banner categories through ST1 and ST2, and passes it to the injected analytics service.
 */
using CalsaLio.Strange;

namespace CalsaLio.Analytics.Commands
{
    /// <summary>
    /// Logs a displayed banner.
    /// </summary>
    public class BannerAdShowAnalyticsCommand : HCommand
    {
        [Inject]
        private IAnalyticsService analytics;

        [Inject]
        private AnalyticsEventFactory factory;

        public override void Execute()
        {
            analytics.LogEvent(factory.CreateEvent(AnalyticsCategory.Monetization.Banner.AD_DISPLAYED).ST1(AnalyticsCategory.MONETIZATION).ST2(AnalyticsCategory.Monetization.BANNER));
        }
    }
}
