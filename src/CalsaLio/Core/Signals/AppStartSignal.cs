/*
 * Parameterless signal type with no members or payload of its own.
 */
using CalsaLio.Strange;

namespace CalsaLio.Core.Signals
{
    public class AppStartSignal : HSignal {}
}
