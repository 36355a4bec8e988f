/*
 * Logs a nickname change under the menu, options and profile categories through ST1 to ST3,
 * attaching the injected nickname string as the NICKNAME parameter exactly as the injector
 * supplies it.
 */
using CalsaLio.Strange;

namespace CalsaLio.Analytics.Commands
{
    /// <summary>
    /// Logs a nickname change, with the new nickname.
    /// </summary>
    public class NicknameChangedAnalyticsCommand : HCommand
    {
        [Inject]
        private IAnalyticsService analytics;

        [Inject]
        private AnalyticsEventFactory factory;

        [Inject]
        private string nickname;

        public override void Execute()
        {
            analytics.LogEvent(factory.CreateEvent(AnalyticsCategory.Menu.Options.Profile.NAME_CHANGED)
                .ST1(AnalyticsCategory.MENU)
                .ST2(AnalyticsCategory.Menu.OPTIONS)
                .ST3(AnalyticsCategory.Menu.Options.PROFILE)
                .Parameter(AnalyticsParam.NICKNAME, nickname));
        }
    }
}
