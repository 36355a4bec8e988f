/*
 * Logs a reward-shown event when the currency bonus button raises OnCurrencyShow and a
 * reward-clicked event on click, both under gameplay and result. The show handler stores the
 * model's amount in a field, and the click handler reads that field instead of the model. So a
 * show has to happen before a click for the click event to carry the shown amount.
 */
using CalsaLio.Economy.Bonuses.Currency;
using CalsaLio.Strange;

namespace CalsaLio.Analytics.Mediators
{
    public class CurrencyBonusAnalyticsMediator : HButtonMediator<CurrencyBonusButton>
    {
        [Inject]
        private IAnalyticsService analytics = null;

        [Inject]
        private AnalyticsEventFactory factory = null;

        [Inject]
        private ICurrencyBonusModel currencyBonusModel = null;

        /// <summary>
        /// Starts at zero, so a click with no earlier show logs a value of 0. Each show overwrites
        /// it.
        /// </summary>
        private int amountShown;

        public override void OnRegister()
        {
            base.OnRegister();
            View.OnCurrencyShow += OnShowButton;
        }

        /// <summary>
        /// The amount is kept when the button shows: the bonus is collected before a click reaches
        /// this mediator.
        /// </summary>
        private void OnShowButton()
        {
            amountShown = currencyBonusModel.AmountToCollect;
            analytics.LogEvent(factory.CreateEvent(AnalyticsCategory.Gameplay.Result.REWARD_SHOWN)
                .ST1(AnalyticsCategory.GAMEPLAY)
                .ST2(AnalyticsCategory.Gameplay.RESULT)
                .Value(amountShown));
        }

        protected override void OnClick()
        {
            analytics.LogEvent(factory.CreateEvent(AnalyticsCategory.Gameplay.Result.REWARD_CLICKED)
                .ST1(AnalyticsCategory.GAMEPLAY)
                .ST2(AnalyticsCategory.Gameplay.RESULT)
                .Value(amountShown));
        }

        public override void OnRemove()
        {
            base.OnRemove();
            View.OnCurrencyShow -= OnShowButton;
        }
    }
}
