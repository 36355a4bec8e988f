using CalsaLio.Settings;
using CalsaLio.Strange;

namespace CalsaLio.Analytics.Mediators
{
    /// <summary>
    /// The toggle's new value picks the event: personalised ads turned on or off.
    /// </summary>
    public class AdsConsentAnalyticsMediator : HToggleMediator<AdsConsentToggle>
    {
        [Inject]
        private IAnalyticsService analytics = null;

        [Inject]
        private AnalyticsEventFactory factory = null;

        protected override void OnClick(bool value)
        {
            analytics.LogEvent(factory.CreateEvent(value ? "personalized_ads_turned_on" : "personalized_ads_turned_off")
                .ST1("menu")
                .ST2("options"));
        }
    }
}
