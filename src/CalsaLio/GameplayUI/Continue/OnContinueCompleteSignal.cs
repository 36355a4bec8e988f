/*
 * Parameterless signal bound to HandleContinueCompleteCommand, which ends the game.
 */
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.Continue
{
    public class OnContinueCompleteSignal : HSignal
    {
    }
}
