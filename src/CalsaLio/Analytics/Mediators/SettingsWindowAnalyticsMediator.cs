/*
 * Logs an options-closed event whenever the base class calls LogCloseEvent. Unlike the leaderboard
 * window, the game state goes in ST2 here, directly under the menu category.
 */
using CalsaLio.Analytics.Mediators.Base;
using CalsaLio.Analytics.Models;
using CalsaLio.Settings;
using CalsaLio.Strange;

namespace CalsaLio.Analytics.Mediators
{
    public class SettingsWindowAnalyticsMediator : WindowAnalyticsMediatorBase<SettingsWindow>
    {
        [Inject]
        private IAnalyticsService analytics = null;

        [Inject]
        private AnalyticsEventFactory factory = null;

        [Inject]
        private GameStateAnalyticsModel gameStateAnalytics = null;

        protected override void LogCloseEvent()
        {
            analytics.LogEvent(factory.CreateEvent(AnalyticsCategory.Menu.OPTIONS_CLOSED)
                .ST1(AnalyticsCategory.MENU)
                .ST2(gameStateAnalytics.State));
        }
    }
}
