using CalsaLio.Strange;

namespace CalsaLio.Analytics.Commands
{
    /// <summary>
    /// Logs a collected currency reward after a game, with its amount as the value.
    /// </summary>
    public class CurrencyBonusCollectedAnalyticsCommand : HCommand
    {
        [Inject]
        private IAnalyticsService analytics;

        [Inject]
        private AnalyticsEventFactory factory;

        [Inject]
        private int amount;

        public override void Execute()
        {
            analytics.LogEvent(factory.CreateEvent("reward_collected")
                .ST1("gameplay")
                .ST2("result")
                .Value(amount));
        }
    }
}
