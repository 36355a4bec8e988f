using CalsaLio.Analytics.Mediators.Base;
using CalsaLio.Challenges.Implementation.View.Popup;
using CalsaLio.Challenges.Implementation.View.Popup.Complete;
using CalsaLio.Challenges.Implementation.View.Popup.Fail;
using CalsaLio.Challenges.Implementation.View.Popup.Pause;
using CalsaLio.Challenges.Implementation.View.Popup.Start;

namespace CalsaLio.Analytics.Mediators.Challenges
{
    /// <summary>
    /// Serves every challenge popup button; the button's type names the event, which carries the
    /// challenge id.
    /// </summary>
    public class ChallengePopupButtonsAnalyticsMediator : ButtonAnalyticsMediatorBase<ChallengePopupButtonBase>
    {
        protected override void OnClick()
        {
            analytics.LogEvent(factory.CreateEvent(GetEventName())
                .ST1("bonus")
                .Parameter("challenge_id", View.ChallengeId));
        }

        private string GetEventName()
        {
            switch (View)
            {
                case ChallengeStartButton _:
                    return "challenge_start";
                case ChallengePauseRetryButton _:
                    return "challenge_restart_window_ok";
                case ChallengePauseCancelButton _:
                    return "challenge_restart_window_leave";
                case ChallengeFailRetryButton _:
                    return "challenge_fail_try_again";
                case ChallengeFailOkButton _:
                    return "challenge_fail_ok";
                default:
                    return "challenge_success_ok";
            }
        }
    }
}
