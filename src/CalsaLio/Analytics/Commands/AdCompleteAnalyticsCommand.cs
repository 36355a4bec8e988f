/*
 * Filters results by placement, then outcome: Default, Restart and Banner are not rewarded and log
 * nothing, Failed logs nothing, Finished logs video finished and any other result logs video
 * skipped.
 */
using CalsaLio.Ads.API.Data;
using CalsaLio.Strange;

namespace CalsaLio.Analytics.Commands
{
    /// <summary>
    /// Logs a rewarded video watched to the end or skipped; failures and interstitials log nothing.
    /// </summary>
    public class AdCompleteAnalyticsCommand : HCommand
    {
        [Inject]
        private IAnalyticsService analytics;

        [Inject]
        private AnalyticsEventFactory factory;

        [Inject]
        private AdResultData resultData;

        public override void Execute()
        {
            if (!resultData.placement.IsRewarded() || resultData.result == AdResult.Failed)
                return;
            var eventName = resultData.result == AdResult.Finished ? AnalyticsCategory.Monetization.VIDEO_FINISHED : AnalyticsCategory.Monetization.VIDEO_SKIPPED;
            // For a finished Custom ad this sends video finished with st1 monetization and st2
            // "Custom", the enum name.
            analytics.LogEvent(factory.CreateEvent(eventName).ST1(AnalyticsCategory.MONETIZATION).ST2(resultData.placement.ToString()));
        }
    }
}
