/*
 * Exposes one read-only user id string to the analytics code.
 */
namespace CalsaLio.Analytics {
    public interface IAnalyticsUserID {
        string UserId { get; }
    }
}
