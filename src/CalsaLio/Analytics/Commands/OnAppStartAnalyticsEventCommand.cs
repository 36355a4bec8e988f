/*
 * Logs one launch event under the LAUNCH category with a fixed value of 1 and the lifetime
 * SessionsCount as the SESSIONS parameter, read at the moment Execute runs.
 */
using CalsaLio.Statistics.API;
using CalsaLio.Strange;

namespace CalsaLio.Analytics.Commands
{
    /// <summary>
    /// Logs the app launch, with the sessions count just updated.
    /// </summary>
    public class OnAppStartAnalyticsEventCommand : HCommand
    {
        [Inject]
        private IAnalyticsService analytics;

        [Inject]
        private AnalyticsEventFactory factory;

        [Inject]
        private ILifetimeStatistics lifetimeStatistics;

        public override void Execute()
        {
            analytics.LogEvent(factory.CreateEvent(AnalyticsCategory.Launch.LAUNCH_OPENED)
                .ST1(AnalyticsCategory.LAUNCH)
                .Value(1)
                .Parameter(AnalyticsParam.SESSIONS, lifetimeStatistics.SessionsCount));
        }
    }
}
