/*
 * One mediator, bound to ChallengePopupButtonBase, handles clicks of every challenge popup button.
 * OnClick asks GetEventName for an event picked by the button's runtime type and sends it under
 * the bonus category with the challenge id.
 */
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
                .ST1(AnalyticsCategory.BONUS)
                .Parameter(AnalyticsParam.CHALLENGE_ID, View.ChallengeId));
        }

        /// <summary>
        /// Type patterns are tested top to bottom and the first match wins; any unlisted button,
        /// including a new subclass, falls to the default and is logged as CHALLENGE_SUCCESS_OK, so
        /// a new button type needs its own case.
        /// </summary>
        private string GetEventName()
        {
            switch (View)
            {
                case ChallengeStartButton _:
                    return AnalyticsCategory.Bonus.Challenges.CHALLENGE_START;
                case ChallengePauseRetryButton _:
                    return AnalyticsCategory.Bonus.Challenges.CHALLENGE_RESTART_WINDOW_OK;
                case ChallengePauseCancelButton _:
                    return AnalyticsCategory.Bonus.Challenges.CHALLENGE_RESTART_WINDOW_LEAVE;
                case ChallengeFailRetryButton _:
                    return AnalyticsCategory.Bonus.Challenges.CHALLENGE_FAIL_TRY_AGAIN;
                case ChallengeFailOkButton _:
                    return AnalyticsCategory.Bonus.Challenges.CHALLENGE_FAIL_OK;
                default:
                    return AnalyticsCategory.Bonus.Challenges.CHALLENGE_SUCCESS_OK;
            }
        }
    }
}
