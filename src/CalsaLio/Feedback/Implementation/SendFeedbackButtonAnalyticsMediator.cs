/*
 * On click, logs the "feedback" event with the shared feedback window tags.
 */
namespace CalsaLio.Feedback.Implementation
{
    public class SendFeedbackButtonAnalyticsMediator : FeedbackWindowButtonAnalyticsMediatorBase
    {
        protected override void OnClick()
        {
            LogEvent("feedback");
        }
    }
}
