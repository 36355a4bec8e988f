/*
 * Holds per-run session statistics in memory only, as plain auto-properties plus two ad statistics
 * objects. The ad objects are created once and exposed by reference, so callers change their
 * properties in place instead of replacing them.
 */
using CalsaLio.Statistics.API;
using CalsaLio.Utils;
using JetBrains.Annotations;

namespace CalsaLio.Statistics.Implementation
{
    /// <summary>
    /// Implementation of <see cref="ISessionStatistics"/>.
    /// </summary>
    [UsedImplicitly]
    public class SessionPropertiesModel : PropertiesStringHelper, ISessionStatistics
    {
        public int GamesPlayed { get; set; }
        public int DeathsAndLevelsCount { get; set; }
        
        public int CurrentStage { get; set; }
        
        private readonly AdsDeathsAndLevelsStatistics adsDeathsAndLevelsStatistics = new AdsDeathsAndLevelsStatistics();
        public AdsDeathsAndLevelsStatistics AdsDeathsAndLevelsStatistics => adsDeathsAndLevelsStatistics;
        
        private readonly AdsTimeStatistics adsTimeStatistics = new AdsTimeStatistics();
        public AdsTimeStatistics AdsTimeStatistics => adsTimeStatistics;
    }
}
