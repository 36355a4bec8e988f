/*
 * Receiver of analytics events, with a separate call for monetization events.
 */
namespace CalsaLio.Analytics {
    public interface IAnalyticsService {
        void LogEvent(AnalyticsEvent e);
        void LogMonetizationEvent(MonetizationAnalyticsEvent e);
    }
}
