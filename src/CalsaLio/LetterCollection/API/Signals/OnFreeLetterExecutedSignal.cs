/*
 * Parameterless signal dispatched after an ad-granted free letter is collected.
 */
using CalsaLio.Strange;

namespace CalsaLio.LetterCollection.API.Signals
{
    public class OnFreeLetterExecutedSignal : HSignal
    {
    }
}
