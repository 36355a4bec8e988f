/*
 * A signal with no payload; its command marks the challenge complete and then ends the game.
 */
using CalsaLio.Strange;

namespace CalsaLio.Challenges.API.Signals
{
    public class ChallengeCompleteSignal : HSignal
    {
    }
}
