/*
 * Parameterless signal that updates the last game duration and death counters and logs lost-game
 * analytics.
 */
using CalsaLio.Strange;

namespace CalsaLio.Core.Signals
{
   public class GameLostSignal : HSignal {}
}
