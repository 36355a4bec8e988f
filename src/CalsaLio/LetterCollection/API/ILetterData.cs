/*
 * Free letter state: a count, a timer value, an index and the letters gained during gameplay. It
 * checks whether a letter can be taken, forced or not, and whether a given character can be
 * collected.
 */
namespace CalsaLio.LetterCollection.API
{
    public interface ILetterData
    {
        bool IsFreeLetterAvailable { get; }
        int FreeLettersCount { get; set; }
        int TimeUntil { get; set; }
        int Index { get; set; }
        int LettersCountDuringGameplay { get; set; }

        bool IsGetAvailable(bool force);
        bool IsCollectionAvailable(char letter);
        void Refresh();
    }
}
