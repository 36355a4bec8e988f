/*
 * Logs rate-shown and rate-clicked events under menu and button, with the current game state as
 * the third category. The shown event is guarded by a flag on the injected
 * RateButtonAnalyticsModel, not on this mediator. Once that flag is set, later shows log nothing.
 */
using CalsaLio.Analytics.Models;
using CalsaLio.GameplayUI.Rater.API;
using CalsaLio.Strange;

namespace CalsaLio.Analytics.Mediators
{
    public class RateButtonAnalyticsMediator : HButtonMediator<RaterButton>
    {
        [Inject]
        private IAnalyticsService analytics = null;

        [Inject]
        private AnalyticsEventFactory factory = null;

        [Inject]
        private GameStateAnalyticsModel gameStateAnalytics = null;

        [Inject]
        private RateButtonAnalyticsModel rateButtonAnalyticsModel = null;

        public override void OnRegister()
        {
            base.OnRegister();
            View.OnShow += OnButtonShown;
        }

        protected override void OnClick()
        {
            SendEvent(AnalyticsCategory.Menu.Button.RATE_CLICKED);
        }

        private void OnButtonShown()
        {
            // The flag is checked first and set only after the event is sent, so the first show
            // logs and later ones are skipped.
            if (!rateButtonAnalyticsModel.WasRateShownEventAlreadySent)
            {
                SendEvent(AnalyticsCategory.Menu.Button.RATE_SHOWN);
                rateButtonAnalyticsModel.WasRateShownEventAlreadySent = true;
            }
        }

        private void SendEvent(string eventName)
        {
            analytics.LogEvent(factory.CreateEvent(eventName)
                .ST1(AnalyticsCategory.MENU)
                .ST2(AnalyticsCategory.Menu.BUTTON)
                .ST3(gameStateAnalytics.State));
        }

        public override void OnRemove()
        {
            // The handler is removed before base.OnRemove, the reverse of the order in OnRegister.
            View.OnShow -= OnButtonShown;
            base.OnRemove();
        }
    }
}
