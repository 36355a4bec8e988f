/*
 * Logs the GDPR-clicked event under menu and options on each privacy policy button click. The
 * event has no value or third category.
 */
using CalsaLio.Settings;
using CalsaLio.Strange;

namespace CalsaLio.Analytics.Mediators
{
    public class PrivacyPolicyButtonAnalyticsMediator : HButtonMediator<PrivacyPolicyButton>
    {
        [Inject]
        private IAnalyticsService analytics = null;

        [Inject]
        private AnalyticsEventFactory factory = null;

        protected override void OnClick()
        {
            analytics.LogEvent(factory.CreateEvent(AnalyticsCategory.Menu.Options.GDPR_CLICKED)
                .ST1(AnalyticsCategory.MENU)
                .ST2(AnalyticsCategory.Menu.OPTIONS));
        }
    }
}
