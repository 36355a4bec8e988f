/*
 * A signal carrying a string, bound to the command that shows the pause popup.
 */
using CalsaLio.Strange;

namespace CalsaLio.Challenges.API.Signals
{
    public class ShowChallengePausePopupSignal : HSignal<string>
    {
    }
}
