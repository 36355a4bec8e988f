/*
 * A signal carrying a string, registered as a cross-context singleton with the other challenge
 * signals.
 */
using CalsaLio.Strange;

namespace CalsaLio.Challenges.API.Signals
{
    public class OnChallengeCanceledSignal : HSignal<string>
    {
    }
}
