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
            analytics.LogEvent(factory.CreateEvent("ad_displayed").ST1("monetization").ST2("banner"));
        }
    }
}
