using CalsaLio.Statistics.API;
using CalsaLio.Strange;

namespace CalsaLio.Analytics.Commands
{
    /// <summary>
    /// Logs how many games the player has played, e.g. played_5_times; runs after the count is updated.
    /// </summary>
    public class GamesCountingAnalyticsCommand : HCommand
    {
        [Inject]
        private IAnalyticsService analytics;

        [Inject]
        private AnalyticsEventFactory factory;

        [Inject]
        private ILifetimeStatistics lifetimeStatistics;

        public override void Execute()
        {
            analytics.LogEvent(factory.CreateEvent(string.Format(AnalyticsCategory.Gameplay.PLAYED_N_TIMES, lifetimeStatistics.GamesPlayed)).ST1(AnalyticsCategory.GAMEPLAY));
        }
    }
}
