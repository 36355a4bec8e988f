/*
 * A signal carrying a string; its bound command shows the challenge-fail popup.
 */
using CalsaLio.Strange;

namespace CalsaLio.Challenges.API.Signals
{
    public class OnChallengeFailedSignal : HSignal<string>
    {
    }
}
