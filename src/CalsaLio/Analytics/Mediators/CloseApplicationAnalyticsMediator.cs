/*
 * Logs a GAME_EXIT_YES event under the menu and exit categories when the close application button
 * is clicked, using the base mediator's analytics and factory.
 */
using CalsaLio.Analytics.Mediators.Base;
using CalsaLio.Quit;

namespace CalsaLio.Analytics.Mediators
{
    /// <summary>
    /// Logs the player confirming the exit.
    /// </summary>
    public class CloseApplicationAnalyticsMediator : ButtonAnalyticsMediatorBase<CloseApplicationButton>
    {
        protected override void OnClick()
        {
            analytics.LogEvent(factory.CreateEvent(AnalyticsCategory.Menu.Exit.GAME_EXIT_YES)
                .ST1(AnalyticsCategory.MENU)
                .ST2(AnalyticsCategory.Menu.EXIT));
        }
    }
}
