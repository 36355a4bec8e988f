/*
 * Logs a rank-closed event under menu and button whenever WindowAnalyticsMediatorBase calls
 * LogCloseEvent. The current game state from GameStateAnalyticsModel is added as the third
 * category and is read at that call.
 */
using CalsaLio.Analytics.Mediators.Base;
using CalsaLio.Analytics.Models;
using CalsaLio.Leaderboards;
using CalsaLio.Strange;

namespace CalsaLio.Analytics.Mediators
{
    public class LeaderboardWindowAnalyticsMediator : WindowAnalyticsMediatorBase<LeaderboardWindow>
    {
        [Inject]
        private IAnalyticsService analytics = null;

        [Inject]
        private AnalyticsEventFactory factory = null;

        [Inject]
        private GameStateAnalyticsModel gameStateAnalytics = null;

        protected override void LogCloseEvent()
        {
            analytics.LogEvent(factory.CreateEvent(AnalyticsCategory.Menu.Button.RANK_CLOSED)
                .ST1(AnalyticsCategory.MENU)
                .ST2(AnalyticsCategory.Menu.BUTTON)
                .ST3(gameStateAnalytics.State));
        }
    }
}
