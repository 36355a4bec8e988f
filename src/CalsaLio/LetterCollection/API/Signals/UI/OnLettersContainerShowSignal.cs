/*
 * Parameterless letters-container signal, bound as a cross-context singleton.
 */
using CalsaLio.Strange;

namespace CalsaLio.LetterCollection.API.Signals.UI
{
    public class OnLettersContainerShowSignal : HSignal
    {
    }
}
