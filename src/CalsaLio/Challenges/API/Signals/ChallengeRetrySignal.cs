/*
 * A signal carrying a string, bound to the challenge retry command.
 */
using CalsaLio.Strange;

namespace CalsaLio.Challenges.API.Signals
{
    public class ChallengeRetrySignal : HSignal<string>
    {
    }
}
