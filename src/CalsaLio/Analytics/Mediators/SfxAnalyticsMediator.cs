using CalsaLio.Settings;
using CalsaLio.Strange;

namespace CalsaLio.Analytics.Mediators
{
    /// <summary>
    /// The toggle's new value picks the event: true logs sound turned on, false logs sound turned
    /// off.
    /// </summary>
    public class SfxAnalyticsMediator : HToggleMediator<SfxToggle>
    {
        [Inject]
        private IAnalyticsService analytics = null;

        [Inject]
        private AnalyticsEventFactory factory = null;

        protected override void OnClick(bool value)
        {
            LogEvent(value ? "sound_turned_on" : "sound_turned_off");
        }

        private void LogEvent(string eventName)
        {
            analytics.LogEvent(factory.CreateEvent(eventName)
                .ST1("menu")
                .ST2("options"));
        }
    }
}
