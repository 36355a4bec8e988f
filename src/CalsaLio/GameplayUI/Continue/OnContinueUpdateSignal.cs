/*
 * Signal carrying a copy of a ContinueProgress value to its listeners.
 */
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.Continue
{
    public class OnContinueUpdateSignal : HSignal<ContinueProgress>
    {
    }
}
