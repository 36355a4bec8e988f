/*
 * A signal carrying a string; its bound command shows the challenge-complete popup.
 */
using CalsaLio.Strange;

namespace CalsaLio.Challenges.API.Signals
{
    public class OnChallengeCompletedSignal : HSignal<string>
    {
    }
}
