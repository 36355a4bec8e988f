/*
 * A signal carrying a string, bound to the command that fails a challenge.
 */
using CalsaLio.Strange;

namespace CalsaLio.Challenges.API.Signals
{
    public class ChallengeFailSignal : HSignal<string>
    {
    }
}
