/*
 * Carries a challenge id when a list item asks for that challenge's start popup.
 */
using CalsaLio.Strange;

namespace CalsaLio.Challenges.Implementation.Signals
{
    public class ShowChallengeStartPopupSignal : HSignal<string>
    {
    }
}
