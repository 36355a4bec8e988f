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
            analytics.LogEvent(factory.CreateEvent(value ? AnalyticsCategory.Menu.Options.PERSONALIZED_ADS_TURNED_ON : AnalyticsCategory.Menu.Options.PERSONALIZED_ADS_TURNED_OFF)
                .ST1(AnalyticsCategory.MENU)
                .ST2(AnalyticsCategory.Menu.OPTIONS));
        }
    }
}
