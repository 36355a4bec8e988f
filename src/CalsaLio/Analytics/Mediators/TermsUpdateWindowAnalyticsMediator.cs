/*
 * Logs the GDPR-displayed event under menu and options from Unity's Start. Start runs once per
 * component instance, so each window instance logs it once.
 */
using CalsaLio.GDPR.API.Windows;
using CalsaLio.Strange;
using UnityEngine;

namespace CalsaLio.Analytics.Mediators
{
    public class TermsUpdateWindowAnalyticsMediator : HMediator<TermsUpdateWindow>
    {
        [Inject]
        private IAnalyticsService analytics = null;

        [Inject]
        private AnalyticsEventFactory factory = null;
        
        private void Start()
        {
            analytics.LogEvent(factory.CreateEvent(AnalyticsCategory.Menu.Options.GDPR_DISPLAYED)
                .ST1(AnalyticsCategory.MENU)
                .ST2(AnalyticsCategory.Menu.OPTIONS));
        }
    }
}
