/*
 * Parameterless signal that resets gameplay statistics, enables the gameplay status and logs
 * game-start analytics.
 */
using CalsaLio.Strange;

namespace CalsaLio.Core.Signals
{
    public class GameStartSignal : HSignal {}
}
