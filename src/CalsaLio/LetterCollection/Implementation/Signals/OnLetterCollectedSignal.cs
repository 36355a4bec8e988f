using CalsaLio.Strange;

namespace CalsaLio.LetterCollection.Implementation.Signals
{
    /// <summary>
    /// Carries the letter just added to the word.
    /// </summary>
    public class OnLetterCollectedSignal : HSignal<char>
    {
    }
}
