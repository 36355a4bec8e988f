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
            analytics.LogEvent(factory.CreateEvent("game_exit_yes")
                .ST1("menu")
                .ST2("exit"));
        }
    }
}
