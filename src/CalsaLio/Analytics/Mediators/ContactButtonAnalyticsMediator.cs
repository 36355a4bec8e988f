/*
 * Logs a CONTACT_SUPPORT_CLICKED event under the menu and options categories when the contact
 * button is clicked, using the base mediator's analytics and factory.
 */
using CalsaLio.Analytics.Mediators.Base;
using CalsaLio.Settings;

namespace CalsaLio.Analytics.Mediators
{
    /// <summary>
    /// Logs contact support clicks from the options menu.
    /// </summary>
    public class ContactButtonAnalyticsMediator : ButtonAnalyticsMediatorBase<ContactButton>
    {
        protected override void OnClick()
        {
            analytics.LogEvent(factory.CreateEvent(AnalyticsCategory.Menu.Options.CONTACT_SUPPORT_CLICKED)
                .ST1(AnalyticsCategory.MENU)
                .ST2(AnalyticsCategory.Menu.OPTIONS));
        }
    }
}
