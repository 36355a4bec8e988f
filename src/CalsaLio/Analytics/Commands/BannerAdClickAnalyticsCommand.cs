/*
 * Builds one banner-click event from the injected factory, tags it with the monetization and
 * banner categories through ST1 and ST2, and passes it to the injected analytics service.
 */
using CalsaLio.Strange;

namespace CalsaLio.Analytics.Commands
{
    /// <summary>
    /// Logs a banner click.
    /// </summary>
    public class BannerAdClickAnalyticsCommand : HCommand
    {
        [Inject]
        private IAnalyticsService analytics;

        [Inject]
        private AnalyticsEventFactory factory;

        public override void Execute()
        {
            analytics.LogEvent(factory.CreateEvent(AnalyticsCategory.Monetization.Banner.AD_CLICKED).ST1(AnalyticsCategory.MONETIZATION).ST2(AnalyticsCategory.Monetization.BANNER));
        }
    }
}
