using CalsaLio.Analytics.Mediators.Base;
using CalsaLio.Challenges.Implementation.View;

namespace CalsaLio.Analytics.Mediators.Challenges
{
    /// <summary>
    /// Logs a click on a challenge in the list, with its id.
    /// </summary>
    public class ChallengeItemAnalyticsMediator : ButtonAnalyticsMediatorBase<ChallengeItemButton>
    {
        protected override void OnClick()
        {
            analytics.LogEvent(factory.CreateEvent(AnalyticsCategory.Bonus.Challenges.CHALLENGE_CLICKED)
                .ST1(AnalyticsCategory.BONUS)
                .Parameter(AnalyticsParam.CHALLENGE_ID, View.ChallengeId));
        }
    }
}
