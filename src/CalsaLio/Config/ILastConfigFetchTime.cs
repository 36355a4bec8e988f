/*
 * Exposes the time of the last config fetch as a string.
 */
namespace CalsaLio.Config {
    public interface ILastConfigFetchTime {
        string Value { get; }
    }
}
