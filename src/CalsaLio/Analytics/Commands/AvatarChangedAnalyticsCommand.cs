/*
 * Builds one event whose st1, st2 and st3 name the menu, options and profile categories, with the
 * injected integer as the avatar id parameter.
 */
using CalsaLio.Strange;

namespace CalsaLio.Analytics.Commands
{
    /// <summary>
    /// Logs an avatar change, with the new avatar id.
    /// </summary>
    public class AvatarChangedAnalyticsCommand : HCommand
    {
        [Inject]
        private IAnalyticsService analytics;

        [Inject]
        private AnalyticsEventFactory factory;

        /// <summary>
        /// Logged as given, with no range check.
        /// </summary>
        [Inject]
        private int avatarId;

        public override void Execute()
        {
            analytics.LogEvent(factory.CreateEvent(AnalyticsCategory.Menu.Options.Profile.AVATAR_CHANGED)
                .ST1(AnalyticsCategory.MENU)
                .ST2(AnalyticsCategory.Menu.OPTIONS)
                .ST3(AnalyticsCategory.Menu.Options.PROFILE)
                .Parameter(AnalyticsParam.AVATAR_ID, avatarId));
        }
    }
}
