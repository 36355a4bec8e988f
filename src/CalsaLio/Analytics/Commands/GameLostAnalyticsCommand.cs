using CalsaLio.Core.Models;
using CalsaLio.Strange;

namespace CalsaLio.Analytics.Commands
{
    /// <summary>
    /// Logs a death, named by the deaths in this game so far, e.g. death_2.
    /// </summary>
    public class GameLostAnalyticsCommand : HCommand
    {
        [Inject]
        private IAnalyticsService analytics;

        [Inject]
        private AnalyticsEventFactory factory;

        [Inject]
        private IGameEndModel gameEndModel;

        public override void Execute()
        {
            analytics.LogEvent(factory.CreateEvent(AnalyticsCategory.Gameplay.DEATH_ + gameEndModel.DeathsDuringGameplayCount).ST1(AnalyticsCategory.GAMEPLAY));
        }
    }
}
