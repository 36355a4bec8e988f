/*
 * Logs a challenge popup's show and close events with its challenge id. Registration keeps the
 * base's OnWindowHide hook and adds an OnWindowShow hook; the popup's ActiveState at show time
 * picks one of four events, and a close is logged only for the Start state.
 */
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

        /// <summary>
        /// base.OnRegister must stay first, or the hide hook that drives LogCloseEvent is never
        /// added.
        /// </summary>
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

        /// <summary>
        /// Any ActiveState value outside these four cases logs nothing.
        /// </summary>
        private void OnWindowShow()
        {
            switch (View.ActiveState)
            {
                case ChallengePopupState.Start:
                    LogEvent(AnalyticsCategory.Bonus.Challenges.CHALLENGE_SHOW);
                    break;
                case ChallengePopupState.Fail:
                    LogEvent(AnalyticsCategory.Bonus.Challenges.CHALLENGE_FAIL_SHOW);
                    break;
                case ChallengePopupState.Pause:
                    LogEvent(AnalyticsCategory.Bonus.Challenges.CHALLENGE_RESTART_WINDOW_SHOW);
                    break;
                case ChallengePopupState.Complete:
                    LogEvent(AnalyticsCategory.Bonus.Challenges.CHALLENGE_SUCCESS_SHOW);
                    break;
            }
        }

        /// <summary>
        /// Fail, Pause and Complete popups log nothing on hide, so CHALLENGE_CLOSED counts only
        /// start popups that were dismissed.
        /// </summary>
        protected override void LogCloseEvent()
        {
            if (View.ActiveState == ChallengePopupState.Start)
                LogEvent(AnalyticsCategory.Bonus.Challenges.CHALLENGE_CLOSED);
        }

        /// <summary>
        /// View.ChallengeId is read when the event is sent, so it reports the popup's current
        /// challenge.
        /// </summary>
        private void LogEvent(string eventName)
        {
            analytics.LogEvent(factory.CreateEvent(eventName)
                .ST1(AnalyticsCategory.BONUS)
                .Parameter(AnalyticsParam.CHALLENGE_ID, View.ChallengeId));
        }
    }
}
