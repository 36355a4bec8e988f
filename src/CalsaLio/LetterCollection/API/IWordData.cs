/*
 * Current word state: its timer, loading progress, collected string, claim availability, and a
 * timer boost with a count. SkipWordTime, TryClaimWord and Refresh change it.
 */
namespace CalsaLio.LetterCollection.API
{
    public interface IWordData
    {
        int TimeUntil { get; }
        float LoadingProgress { get; }
        string CurrentWord { get; }
        bool IsClaimAvailable { get; }
        bool IsTimerBoostEnabled { get; }
        string CollectedString { get; set; }
        int TimerBoostCount { get; }
        bool IsWordActive { get; }
        
        void SkipWordTime();

        bool TryClaimWord();

        void Refresh();
    }
}
