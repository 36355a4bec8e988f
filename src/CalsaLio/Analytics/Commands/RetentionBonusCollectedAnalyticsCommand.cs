using CalsaLio.Economy.Bonuses.RetentionBonus.Data;
using CalsaLio.Strange;

namespace CalsaLio.Analytics.Commands
{
    /// <summary>
    /// Logs a claimed retention gift, with its item id and amount.
    /// </summary>
    public class RetentionBonusCollectedAnalyticsCommand : HCommand
    {
        [Inject]
        private IAnalyticsService analytics;

        [Inject]
        private AnalyticsEventFactory factory;

        [Inject]
        private IBonusData bonusData;

        public override void Execute()
        {
            analytics.LogEvent(factory.CreateEvent("gift_claimed")
                .ST1("menu")
                .ST2("custom")
                .ST3("retention")
                .Parameter("item_id", bonusData.ID)
                .Parameter("item_value", bonusData.Amount));
        }
    }
}
