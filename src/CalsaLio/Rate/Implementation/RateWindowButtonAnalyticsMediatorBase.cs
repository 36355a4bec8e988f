/*
 * Base for the rate-window analytics mediators. A subclass passes an event name, which the factory
 * turns into an event, ST1 and ST2 tag with menu and rate, and the analytics service then logs.
 */
using CalsaLio.Analytics;
using CalsaLio.Strange;

namespace CalsaLio.Rate.Implementation
{
    public abstract class RateWindowButtonAnalyticsMediatorBase : HButtonMediator<HButton>
    {
        [Inject]
        protected IAnalyticsService analytics;
        [Inject]
        protected AnalyticsEventFactory factory;
        
        protected void LogEvent(string eventName)
        {
            analytics.LogEvent(factory.CreateEvent(eventName).ST1("menu").ST2("rate"));
        }
    }
}
