using CalsaLio.GameplayUI.CrossPromo.Implementation;
using CalsaLio.Strange;

namespace CalsaLio.Analytics.Mediators
{
    /// <summary>
    /// Reports when a promoted game is shown and when it is clicked, tagging each event with the
    /// promoted game's name.
    /// </summary>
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

        public override void OnRemove()
        {
            base.OnRemove();
            View.OnShow -= OnGameShow;
            View.OnClick -= OnGameClick;
        }

        private void OnGameShow()
        {
            SendEvent("cross_promo_shown", View.PromotedGameName);
        }

        private void OnGameClick()
        {
            SendEvent("cross_promo_click", View.PromotedGameName);
        }

        /// <summary>
        /// Shown and click events share every field except the name, so an analytics query can pair
        /// them by game_name.
        /// </summary>
        private void SendEvent(string eventName, string gameName)
        {
            analytics.LogEvent(factory.CreateEvent(eventName)
                .ST1("menu")
                .ST2("button")
                .ST3("cross_promo")
                .Value(1)
                .Parameter("game_name", gameName));
        }
    }
}
