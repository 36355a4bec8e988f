using CalsaLio.Analytics.Mediators.Base;
using CalsaLio.Challenges.Implementation.View.Popup;

namespace CalsaLio.Analytics.Mediators.Challenges
{
    /// <summary>
    /// Logs a challenge popup being shown, named by its state, and the start popup being closed.
    /// </summary>
    public class ChallengePopupAnalyticsMediator : WindowAnalyticsMediatorBase<ChallengePopup>
    {
        [Inject]
        private IAnalyticsService analytics = null;

        [Inject]
        private AnalyticsEventFactory factory = null;

        public override void OnRegister()
        {
            base.OnRegister();
            View.OnWindowShow += OnWindowShow;
        }

        public override void OnRemove()
        {
            base.OnRemove();
            View.OnWindowShow -= OnWindowShow;
        }

        private void OnWindowShow()
        {
            switch (View.ActiveState)
            {
                case ChallengePopupState.Start:
                    LogEvent("challenge_show");
                    break;
                case ChallengePopupState.Fail:
                    LogEvent("challenge_fail_show");
                    break;
                case ChallengePopupState.Pause:
                    LogEvent("challenge_restart_window_show");
                    break;
                case ChallengePopupState.Complete:
                    LogEvent("challenge_success_show");
                    break;
            }
        }

        protected override void LogCloseEvent()
        {
            if (View.ActiveState == ChallengePopupState.Start)
                LogEvent("challenge_closed");
        }

        private void LogEvent(string eventName)
        {
            analytics.LogEvent(factory.CreateEvent(eventName)
                .ST1("bonus")
                .Parameter("challenge_id", View.ChallengeId));
        }
    }
}
