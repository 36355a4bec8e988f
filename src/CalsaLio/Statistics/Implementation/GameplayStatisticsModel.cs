/*
 * Tracks the current game in memory: soft currency earned, start and end times, and whether
 * gameplay is active, which gates currency recording.
 */
using CalsaLio.Statistics.API;
using CalsaLio.Utils;
using JetBrains.Annotations;
using UnityEngine;

namespace CalsaLio.Statistics.Implementation
{
    /// <summary>
    /// Implementation of <see cref="IGameplayStatistics"/>.
    /// </summary>
    [UsedImplicitly]
    public class GameplayStatisticsModel : PropertiesStringHelper, IGameplayStatistics 
    {
        public int SoftCurrency { get; private set; }

        public float LastGameStartTime { private get; set; }

        public float LastGameEndTime { private get; set; }
        /// <summary>
        /// An end time of 0 means the game has not ended, so the duration runs to now. For example,
        /// start 100, end 0 and now 160 give 60, while end 150 gives 50.
        /// </summary>
        public float LastGameDuration 
            => LastGameEndTime > 0 ? LastGameEndTime - LastGameStartTime : Time.unscaledTime - LastGameStartTime;

        public bool IsInGameplay { private get; set; }

        public void Reset()
        {
            SoftCurrency = 0;
            LastGameStartTime = Time.unscaledTime;
            LastGameEndTime = 0;
        }
        
        public void TryRecordGameplaySoftCurrency(int value)
        {
            if (IsInGameplay)
            {
                SoftCurrency = value;
            }
        }
    }
}
