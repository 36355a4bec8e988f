/*
 * Logs the about window closing: the window base hooks LogCloseEvent to OnWindowHide on register,
 * and this override sends ABOUT_CLOSED under menu and options.
 */
using CalsaLio.Analytics.Mediators.Base;
using CalsaLio.Settings.About;

namespace CalsaLio.Analytics.Mediators
{
    /// <summary>
    /// Logs the about window closing.
    /// </summary>
    public class AboutWindowAnalyticsMediator : WindowAnalyticsMediatorBase<AboutWindow>
    {
        /// <summary>
        /// Injected here because the window base, unlike the button base, has no analytics fields
        /// of its own.
        /// </summary>
        [Inject]
        private IAnalyticsService analytics = null;

        [Inject]
        private AnalyticsEventFactory factory = null;

        protected override void LogCloseEvent()
        {
            analytics.LogEvent(factory.CreateEvent(AnalyticsCategory.Menu.Options.ABOUT_CLOSED)
                .ST1(AnalyticsCategory.MENU)
                .ST2(AnalyticsCategory.Menu.OPTIONS));
        }
    }
}
