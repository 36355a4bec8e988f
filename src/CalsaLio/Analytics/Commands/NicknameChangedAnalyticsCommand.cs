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
            analytics.LogEvent(factory.CreateEvent("name_changed")
                .ST1("menu")
                .ST2("options")
                .ST3("profile")
                .Parameter("nickname", nickname));
        }
    }
}
