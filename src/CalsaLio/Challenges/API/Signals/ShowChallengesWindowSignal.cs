/*
 * A signal with no payload, bound to the command that shows the challenges window.
 */
using CalsaLio.Strange;

namespace CalsaLio.Challenges.API.Signals
{
    public class ShowChallengesWindowSignal : HSignal
    {
    }
}
