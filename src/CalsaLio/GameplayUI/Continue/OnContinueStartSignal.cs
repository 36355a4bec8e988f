/*
 * Parameterless signal that switches the bottom menu to its continue state.
 */
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.Continue
{
    public class OnContinueStartSignal : HSignal
    {
    }
}
