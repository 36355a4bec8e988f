/*
 * A signal with no payload, bound to the command that calls Cancel on the challenges model.
 */
using CalsaLio.Strange;

namespace CalsaLio.Challenges.API.Signals
{
    public class ChallengeCancelSignal : HSignal
    {
    }
}
