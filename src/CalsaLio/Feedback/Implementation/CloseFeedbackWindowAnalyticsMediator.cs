/*
 * On click, logs the "later" event through the shared feedback analytics helper.
 */
namespace CalsaLio.Feedback.Implementation
{
    public class CloseFeedbackWindowAnalyticsMediator : FeedbackWindowButtonAnalyticsMediatorBase
    {
        protected override void OnClick()
        {
            LogEvent("later");
        }
    }
}
