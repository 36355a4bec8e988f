/*
 * Lifetime counters exposed as properties; the tap count is a uint, so it cannot hold negative
 * values.
 */
namespace CalsaLio.Statistics.API {
    public interface ILifetimeStatistics
    {
        int GamesPlayed { get; set; }
        int SessionsCount { get; set; }
        uint TapsCount { get; set; }
        int AdsDisplayedCount { get; set; }
        int CurrentLevel { get; set; }
    }
}
