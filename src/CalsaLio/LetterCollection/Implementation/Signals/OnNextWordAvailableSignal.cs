using CalsaLio.Strange;

namespace CalsaLio.LetterCollection.Implementation.Signals
{
    /// <summary>
    /// Raised when the word timer has run out and a new word has been picked.
    /// </summary>
    public class OnNextWordAvailableSignal : HSignal
    {
    }
}
