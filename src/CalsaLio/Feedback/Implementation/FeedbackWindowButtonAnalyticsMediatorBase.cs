/*
 * Base class for the feedback window's analytics mediators. Subclasses override OnClick and pass
 * an event name to LogEvent.
 */
using CalsaLio.Analytics;
using CalsaLio.Strange;

namespace CalsaLio.Feedback.Implementation
{
    public abstract class FeedbackWindowButtonAnalyticsMediatorBase : HButtonMediator<HButton>
    {
        [Inject] protected IAnalyticsService analytics;
        [Inject] protected AnalyticsEventFactory factory;

        protected void LogEvent(string eventName)
        {
            // Every event carries the same three tags, so only the event name tells the two
            // buttons apart.
            analytics.LogEvent(factory.CreateEvent(eventName)
                                      .ST1("menu")
                                      .ST2("rate")
                                      .ST3("thumbsdown_window"));
        }
    }
}
