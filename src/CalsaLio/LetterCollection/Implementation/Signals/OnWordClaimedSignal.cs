using CalsaLio.Strange;

namespace CalsaLio.LetterCollection.Implementation.Signals
{
    /// <summary>
    /// Raised when a finished word has been claimed; its command hands out the reward.
    /// </summary>
    public class OnWordClaimedSignal : HSignal
    {
    }
}
