using JetBrains.Annotations;

namespace CalsaLio.Analytics
{
    /// <summary>
    /// Makes the framework's analytics events.
    /// </summary>
    [UsedImplicitly]
    public class AnalyticsEventFactory
    {
        public AnalyticsEvent CreateEvent(string eventName)
        {
            return AnalyticsEvent.Create(eventName);
        }
    }
}
