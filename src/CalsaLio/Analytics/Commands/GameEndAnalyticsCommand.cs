using CalsaLio.Score;
using CalsaLio.Strange;

namespace CalsaLio.Analytics.Commands
{
    /// <summary>
    /// Logs the end of a game, with its score as the value.
    /// </summary>
    public class GameEndAnalyticsCommand : HCommand
    {
        [Inject]
        private IAnalyticsService analytics;

        [Inject]
        private AnalyticsEventFactory factory;

        [Inject]
        private IScoreModel score;

        public override void Execute()
        {
            analytics.LogEvent(factory.CreateEvent(AnalyticsCategory.Gameplay.GAME_FINISHED).ST1(AnalyticsCategory.GAMEPLAY).Value(score.CurrentScore));
        }
    }
}
