/*
 * Parameterless signal. BindCoreAnalyticsCommand routes it to GamePauseAnalyticsCommand.
 */
using CalsaLio.Strange;

namespace CalsaLio.Core.Signals
{
   public class GamePauseSignal : HSignal {}
}
