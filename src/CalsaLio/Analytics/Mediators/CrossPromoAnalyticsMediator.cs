/*
 * Logs two analytics events for a cross-promotion button. One is sent each time the view raises
 * OnShow and one each time it raises OnClick. Both go under the menu, button and cross-promo
 * categories and carry the promoted game's name as a parameter.
 */
using CalsaLio.GameplayUI.CrossPromo.Implementation;
using CalsaLio.Strange;

namespace CalsaLio.Analytics.Mediators
{
    public class CrossPromoAnalyticsMediator : HMediator<CrossPromoButton>
    {
        [Inject]
        private IAnalyticsService analytics = null;

        [Inject]
        private AnalyticsEventFactory factory = null;

        public override void OnRegister()
        {
            base.OnRegister();
            View.OnShow += OnGameShow;
            View.OnClick += OnGameClick;
        }

        /// <summary>
        /// Removes the same two handlers OnRegister added, so a removed mediator stops logging for
        /// its view.
        /// </summary>
        public override void OnRemove()
        {
            base.OnRemove();
            View.OnShow -= OnGameShow;
            View.OnClick -= OnGameClick;
        }

        private void OnGameShow()
        {
            SendEvent(AnalyticsCategory.Menu.Button.CrossPromo.CROSS_PROMO_SHOWN, View.PromotedGameName);
        }

        private void OnGameClick()
        {
            SendEvent(AnalyticsCategory.Menu.Button.CrossPromo.CROSS_PROMO_CLICK, View.PromotedGameName);
        }

        /// <summary>
        /// The shown and clicked events differ only in name. Value is always 1, and the game name
        /// is read from the view when the event fires, not stored at registration.
        /// </summary>
        private void SendEvent(string eventName, string gameName)
        {
            analytics.LogEvent(factory.CreateEvent(eventName)
                .ST1(AnalyticsCategory.MENU)
                .ST2(AnalyticsCategory.Menu.BUTTON)
                .ST3(AnalyticsCategory.Menu.Button.CROSS_PROMO)
                .Value(1)
                .Parameter(AnalyticsCategory.Menu.Button.CrossPromo.Params.GAME_NAME, gameName));
        }
    }
}
