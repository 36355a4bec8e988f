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

        [Inject]
        private int avatarId;

        public override void Execute()
        {
            analytics.LogEvent(factory.CreateEvent("avatar_changed")
                .ST1("menu")
                .ST2("options")
                .ST3("profile")
                .Parameter("avatar_id", avatarId));
        }
    }
}
