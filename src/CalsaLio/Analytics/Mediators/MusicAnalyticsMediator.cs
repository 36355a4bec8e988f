/*
 * Logs music turned on or turned off under menu and options each time the music toggle reports a
 * click. The bool passed in picks the event: true logs turned on, false logs turned off.
 */
using CalsaLio.Settings;
using CalsaLio.Strange;

namespace CalsaLio.Analytics.Mediators
{
    public class MusicAnalyticsMediator : HToggleMediator<MusicToggle>
    {
        [Inject]
        private IAnalyticsService analytics = null;

        [Inject]
        private AnalyticsEventFactory factory = null;

        protected override void OnClick(bool value)
        {
            LogEvent(value ? AnalyticsCategory.Menu.Options.MUSIC_TURNED_ON : AnalyticsCategory.Menu.Options.MUSIC_TURNED_OFF);
        }

        private void LogEvent(string eventName)
        {
            analytics.LogEvent(factory.CreateEvent(eventName)
                .ST1(AnalyticsCategory.MENU)
                .ST2(AnalyticsCategory.Menu.OPTIONS));
        }
    }
}
