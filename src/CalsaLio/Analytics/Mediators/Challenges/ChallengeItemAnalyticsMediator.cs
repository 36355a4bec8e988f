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
            analytics.LogEvent(factory.CreateEvent("challenge_clicked")
                .ST1("bonus")
                .Parameter("challenge_id", View.ChallengeId));
        }
    }
}
