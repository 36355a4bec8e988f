/*
 * Logs an options-clicked event on each settings button click, under menu and button. The game
 * state current at that click is the third category.
 */
using CalsaLio.Analytics.Models;
using CalsaLio.GameplayUI.BottomMenu;
using CalsaLio.Strange;

namespace CalsaLio.Analytics.Mediators
{
    public class SettingsButtonAnalyticsMediator : HButtonMediator<SettingsButton>
    {
        [Inject]
        private IAnalyticsService analytics = null;

        [Inject]
        private AnalyticsEventFactory factory = null;

        [Inject]
        private GameStateAnalyticsModel gameStateAnalytics = null;

        protected override void OnClick()
        {
            analytics.LogEvent(factory.CreateEvent(AnalyticsCategory.Menu.Button.OPTIONS_CLICKED)
                .ST1(AnalyticsCategory.MENU)
                .ST2(AnalyticsCategory.Menu.BUTTON)
                .ST3(gameStateAnalytics.State));
        }
    }
}
