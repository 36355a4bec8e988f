/*
 * Builds a game-resumed event tagged only with the gameplay category through ST1, with no value or
 * parameters, and hands it to the analytics service.
 */
using CalsaLio.Strange;

namespace CalsaLio.Analytics.Commands
{
    /// <summary>
    /// Logs the game resuming after a pause.
    /// </summary>
    public class GameResumeAnalyticsCommand : HCommand
    {
        [Inject]
        private IAnalyticsService analytics;

        [Inject]
        private AnalyticsEventFactory factory;

        public override void Execute()
        {
            analytics.LogEvent(factory.CreateEvent(AnalyticsCategory.Gameplay.GAME_RESUMED).ST1(AnalyticsCategory.GAMEPLAY));
        }
    }
}
