/*
 * Parameterless signal dispatched after a finished speed-up ad skips word time.
 */
using CalsaLio.Strange;

namespace CalsaLio.LetterCollection.API.Signals
{
    public class OnSpeedItUpExecutedSignal : HSignal
    {
    }
}
