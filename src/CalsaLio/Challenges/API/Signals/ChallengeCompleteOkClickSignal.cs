/*
 * A signal with no payload, bound as a cross-context singleton together with the challenge popups.
 */
using CalsaLio.Strange;

namespace CalsaLio.Challenges.API.Signals
{
    public class ChallengeCompleteOkClickSignal : HSignal
    {
    }
}
