/*
 * Keeps lifetime counters that persist across runs: games played, sessions, taps, ads displayed
 * and current level. Each is a key-backed wrapper that defaults to 0. Each property reads through
 * implicit conversion and writes through Value, so every assignment updates the stored value.
 */
using CalsaLio.Statistics.API;
using CalsaLio.Utils.PlayerPrefs;
using JetBrains.Annotations;

namespace CalsaLio.Statistics.Implementation
{
    /// <summary>
    /// Implementation of <see cref="ILifetimeStatistics"/>.
    /// </summary>
    [UsedImplicitly]
    public class LifetimeStatisticsModel : ILifetimeStatistics
    {
        /// <summary>
        /// Each value is stored under the prefix plus the field name, e.g.
        /// CalsaLio.Statistics.gamesPlayed. Renaming a field changes its key and loses the stored
        /// value.
        /// </summary>
        private const string KEY_BASE = "CalsaLio.Statistics.";

        private readonly IntPP gamesPlayed = new IntPP(KEY_BASE + nameof(gamesPlayed), 0);
        private readonly IntPP sessionsCount = new IntPP(KEY_BASE + nameof(sessionsCount), 0);
        /// <summary>
        /// Taps use the unsigned wrapper, so the count is a uint and cannot go negative.
        /// </summary>
        private readonly UIntPP tapsCount = new UIntPP(KEY_BASE + nameof(tapsCount), 0u);
        private readonly IntPP adsDisplayedCount = new IntPP(KEY_BASE + nameof(adsDisplayedCount), 0);
        
        private readonly IntPP currentLevel = new IntPP(KEY_BASE + nameof(currentLevel), 0);

        /// <summary>
        /// A caller's GamesPlayed++ is a get followed by a set, so it reads the stored value and
        /// then writes the incremented one back.
        /// </summary>
        public int GamesPlayed
        {
            get => gamesPlayed;
            set => gamesPlayed.Value = value;
        }
        
        public int SessionsCount
        {
            get => sessionsCount;
            set => sessionsCount.Value = value;
        }
        
        public uint TapsCount
        {
            get => tapsCount;
            set => tapsCount.Value = value;
        }
        
        public int AdsDisplayedCount
        {
            get => adsDisplayedCount;
            set => adsDisplayedCount.Value = value;
        }
        
        public int CurrentLevel
        {
            get => currentLevel;
            set => currentLevel.Value = value;
        }
    }
}
