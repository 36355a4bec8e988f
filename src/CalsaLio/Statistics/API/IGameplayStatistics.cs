/*
 * Statistics for one game: soft currency and duration can be read, end time and the gameplay flag
 * can only be written, and Reset clears them.
 */
namespace CalsaLio.Statistics.API {
    public interface IGameplayStatistics
    {
        int SoftCurrency { get; }
        float LastGameEndTime { set; }
        float LastGameDuration { get; }
        bool IsInGameplay { set; }
        
        void Reset();
        void TryRecordGameplaySoftCurrency(int value);
    }
}
