using CalsaLio.Economy.Bonuses.Currency;
using CalsaLio.Strange;

namespace CalsaLio.Analytics.Mediators
{
    /// <summary>
    /// Logs the reward amount both when the currency bonus button appears and when it is clicked.
    /// </summary>
    public class CurrencyBonusAnalyticsMediator : HButtonMediator<CurrencyBonusButton>
    {
        [Inject]
        private IAnalyticsService analytics = null;

        [Inject]
        private AnalyticsEventFactory factory = null;

        [Inject]
        private ICurrencyBonusModel currencyBonusModel = null;

        public override void OnRegister()
        {
            base.OnRegister();
            View.OnCurrencyShow += OnShowButton;
        }

        /// <summary>
        /// The value is read from the model when the event fires, so it reflects the amount at that
        /// moment.
        /// </summary>
        private void OnShowButton()
        {
            analytics.LogEvent(factory.CreateEvent("reward_shown")
                .ST1("gameplay")
                .ST2("result")
                .Value(currencyBonusModel.AmountToCollect));
        }

        protected override void OnClick()
        {
            analytics.LogEvent(factory.CreateEvent("reward_clicked")
                .ST1("gameplay")
                .ST2("result")
                .Value(currencyBonusModel.AmountToCollect));
        }

        public override void OnRemove()
        {
            base.OnRemove();
            View.OnCurrencyShow -= OnShowButton;
        }
    }
}
