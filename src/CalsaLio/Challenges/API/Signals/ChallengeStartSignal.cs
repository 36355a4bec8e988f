/*
 * A signal carrying a string, bound to the command that starts a challenge.
 */
using CalsaLio.Strange;

namespace CalsaLio.Challenges.API.Signals
{
    public class ChallengeStartSignal : HSignal<string>
    {
    }
}
