/*
 * Parameterless signal. BindCoreAnalyticsCommand routes it to GameResumeAnalyticsCommand.
 */
using CalsaLio.Strange;

namespace CalsaLio.Core.Signals
{
   public class GameResumeSignal : HSignal {}
}
