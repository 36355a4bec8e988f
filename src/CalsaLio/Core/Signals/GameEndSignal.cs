/*
 * Parameterless signal that triggers the best-score, games-played, currency-bonus and game-end
 * analytics commands.
 */
using CalsaLio.Strange;

namespace CalsaLio.Core.Signals
{
    public class GameEndSignal : HSignal {}
}
