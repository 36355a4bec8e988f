/*
 * Logs the challenges window opening, at mediator registration, and closing, through the base's
 * OnWindowHide hook; each event carries the completed challenges count.
 */
using CalsaLio.Analytics.Mediators.Base;
using CalsaLio.Challenges.API.Models;
using CalsaLio.Challenges.Implementation.View;

namespace CalsaLio.Analytics.Mediators.Challenges
{
    /// <summary>
    /// Logs the challenges window being shown and closed, with the number of challenges done.
    /// </summary>
    public class ChallengesWindowAnalyticsMediator : WindowAnalyticsMediatorBase<ChallengesWindow>
    {
        [Inject]
        private IAnalyticsService analytics = null;

        [Inject]
        private AnalyticsEventFactory factory = null;

        [Inject]
        private IChallengesModel challengesModel = null;

        /// <summary>
        /// The show event is sent at registration, not on a window show event, so it fires once per
        /// registration.
        /// </summary>
        public override void OnRegister()
        {
            base.OnRegister();
            LogEvent(AnalyticsCategory.Bonus.Challenges.CHALLENGE_SCREEN_SHOW);
        }

        protected override void LogCloseEvent()
        {
            LogEvent(AnalyticsCategory.Bonus.Challenges.CHALLENGE_SCREEN_CLOSED);
        }

        /// <summary>
        /// CompletedChallengesCount is recounted over the model's list on each call, so the close
        /// event includes challenges completed while the window was open.
        /// </summary>
        private void LogEvent(string eventName)
        {
            analytics.LogEvent(factory.CreateEvent(eventName)
                .ST1(AnalyticsCategory.BONUS)
                .Parameter(AnalyticsCategory.Bonus.Challenges.Params.SUCCESSFUL_CHALLENGES, challengesModel.CompletedChallengesCount));
        }
    }
}
