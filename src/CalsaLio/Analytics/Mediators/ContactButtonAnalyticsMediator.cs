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
            analytics.LogEvent(factory.CreateEvent("contact_support_clicked")
                .ST1("menu")
                .ST2("options"));
        }
    }
}
