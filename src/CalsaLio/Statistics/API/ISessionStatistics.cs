/*
 * Counters for the current session: games played, deaths and levels, and the current stage, plus
 * ad statistics objects for deaths and levels and for time.
 */
using CalsaLio.Statistics.Implementation;

namespace CalsaLio.Statistics.API {
    public interface ISessionStatistics {
        int GamesPlayed { get; set; }
        int DeathsAndLevelsCount { get; set; }
        AdsDeathsAndLevelsStatistics AdsDeathsAndLevelsStatistics { get; }
        AdsTimeStatistics AdsTimeStatistics { get; }
        int CurrentStage { get; set; }
    }
}
