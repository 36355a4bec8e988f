/*
 * Parameterless signal, registered as a cross-context singleton in BindGameSignalsCommand.
 */
using CalsaLio.Strange;

namespace CalsaLio.Core.Signals
{
    public class GameSceneLoadedSignal : HSignal { }
}
