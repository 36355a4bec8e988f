/*
 * Builds a game-started event tagged only with the gameplay category through ST1, with no value or
 * parameters, and passes it to the analytics service.
 */
using CalsaLio.Strange;

namespace CalsaLio.Analytics.Commands
{
    /// <summary>
    /// Logs the start of a game.
    /// </summary>
    public class GameStartAnalyticsCommand : HCommand
    {
        [Inject]
        private IAnalyticsService analytics;

        [Inject]
        private AnalyticsEventFactory factory;

        public override void Execute()
        {
            analytics.LogEvent(factory.CreateEvent(AnalyticsCategory.Gameplay.GAME_STARTED).ST1(AnalyticsCategory.GAMEPLAY));
        }
    }
}
