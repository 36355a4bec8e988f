/*
 * Logs an about click: the button base mediator supplies analytics and factory, and OnClick tags
 * the event with the menu and options categories.
 */
using CalsaLio.Analytics.Mediators.Base;
using CalsaLio.Settings;

namespace CalsaLio.Analytics.Mediators
{
    /// <summary>
    /// Logs about button clicks from the options menu.
    /// </summary>
    public class AboutButtonAnalyticsMediator : ButtonAnalyticsMediatorBase<AboutButton>
    {
        protected override void OnClick()
        {
            analytics.LogEvent(factory.CreateEvent(AnalyticsCategory.Menu.Options.ABOUT_CLICKED)
                .ST1(AnalyticsCategory.MENU)
                .ST2(AnalyticsCategory.Menu.OPTIONS));
        }
    }
}
