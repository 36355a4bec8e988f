/*
 * Logs the challenges button being shown and clicked, both under the bonus category; the show hook
 * is added after the base registration and removed after the base removal.
 */
using CalsaLio.Analytics.Mediators.Base;
using CalsaLio.Challenges.Implementation.View;

namespace CalsaLio.Analytics.Mediators.Challenges
{
    /// <summary>
    /// Logs the challenges button being shown and clicked.
    /// </summary>
    public class ChallengesButtonAnalyticsMediator : ButtonAnalyticsMediatorBase<ChallengesButton>
    {
        /// <summary>
        /// Calling base.OnRegister first keeps the base mediator's own registration in place.
        /// </summary>
        public override void OnRegister()
        {
            base.OnRegister();
            View.OnShow += OnButtonShown;
        }

        public override void OnRemove()
        {
            base.OnRemove();
            View.OnShow -= OnButtonShown;
        }

        private void OnButtonShown()
        {
            analytics.LogEvent(factory.CreateEvent(AnalyticsCategory.Bonus.Challenges.CHALLENGE_BUTTON_SHOW).ST1(AnalyticsCategory.BONUS));
        }

        protected override void OnClick()
        {
            analytics.LogEvent(factory.CreateEvent(AnalyticsCategory.Bonus.Challenges.CHALLENGE_BUTTON_CLICKED).ST1(AnalyticsCategory.BONUS));
        }
    }
}
