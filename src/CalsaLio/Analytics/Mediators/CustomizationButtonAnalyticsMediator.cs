/*
 * Logs a presets-clicked event on each customization button click, under menu and button. The
 * current GameStateAnalyticsModel state (menu, pause or game end) is the third category, read at
 * click time.
 */
using CalsaLio.Analytics.Models;
using CalsaLio.GameplayUI.BottomMenu;
using CalsaLio.Strange;

namespace CalsaLio.Analytics.Mediators
{
    public class CustomizationButtonAnalyticsMediator : HButtonMediator<CustomizationButton>
    {
        [Inject]
        private IAnalyticsService analytics = null;

        [Inject]
        private AnalyticsEventFactory factory = null;

        [Inject]
        private GameStateAnalyticsModel gameStateAnalytics = null;

        protected override void OnClick()
        {
            analytics.LogEvent(factory.CreateEvent(AnalyticsCategory.Menu.Button.PRESETS_CLICKED)
                .ST1(AnalyticsCategory.MENU)
                .ST2(AnalyticsCategory.Menu.BUTTON)
                .ST3(gameStateAnalytics.State));
        }
    }
}
