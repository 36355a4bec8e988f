/*
 * Logs a rank-clicked event on each leaderboard button click, under menu and button. The
 * GameStateAnalyticsModel state current at the moment of the click is the third category.
 */
using CalsaLio.Analytics.Models;
using CalsaLio.GameplayUI.Leaderboards;
using CalsaLio.Strange;

namespace CalsaLio.Analytics.Mediators
{
    public class LeaderboardButtonAnalyticsMediator : HButtonMediator<LeaderboardButton>
    {
        [Inject]
        private IAnalyticsService analytics = null;

        [Inject]
        private AnalyticsEventFactory factory = null;

        [Inject]
        private GameStateAnalyticsModel gameStateAnalytics = null;

        protected override void OnClick()
        {
            analytics.LogEvent(factory.CreateEvent(AnalyticsCategory.Menu.Button.RANK_CLICKED)
                .ST1(AnalyticsCategory.MENU)
                .ST2(AnalyticsCategory.Menu.BUTTON)
                .ST3(gameStateAnalytics.State));
        }
    }
}
