/*
 * Takes the clicked ad's data as its injected payload and sends one ad-click event; only the
 * placement is used, turned into an ad type by ToAdType, and the provider id goes unlogged.
 */
using CalsaLio.Ads.API.Data;
using CalsaLio.Analytics.Extensions;
using CalsaLio.Strange;

namespace CalsaLio.Analytics.Commands
{
    /// <summary>
    /// Logs a fullscreen ad click with its ad type.
    /// </summary>
    public class AdClickAnalyticsCommand : HCommand
    {
        [Inject]
        private IAnalyticsService analytics;

        [Inject]
        private AnalyticsEventFactory factory;

        [Inject]
        private AdShowData showData;

        public override void Execute()
        {
            analytics.LogEvent(factory.CreateEvent(AnalyticsCategory.Advertisement.AD_CLICK).Parameter(AnalyticsCategory.Advertisement.AD_TYPE, showData.placement.ToAdType()));
        }
    }
}
