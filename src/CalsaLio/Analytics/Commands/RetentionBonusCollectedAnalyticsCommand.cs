/*
 * Logs a claimed retention gift under the menu, custom and retention categories, reading ID and
 * Amount from the injected IBonusData and sending them as the ITEM_ID and ITEM_VALUE parameters.
 */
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
            // Both parameter names come from AnalyticsCategory.Menu.Custom.Retention.Params, not
            // AnalyticsParam, so renaming them means editing that nested class.
            analytics.LogEvent(factory.CreateEvent(AnalyticsCategory.Menu.Custom.Retention.GIFT_CLAIMED)
                .ST1(AnalyticsCategory.MENU)
                .ST2(AnalyticsCategory.Menu.CUSTOM)
                .ST3(AnalyticsCategory.Menu.Custom.RETENTION)
                .Parameter(AnalyticsCategory.Menu.Custom.Retention.Params.ITEM_ID, bonusData.ID)
                .Parameter(AnalyticsCategory.Menu.Custom.Retention.Params.ITEM_VALUE, bonusData.Amount));
        }
    }
}
