/*
 * Parameterless signal. BindGameSignalsCommand routes it to IncrementDeathsAndLevelsCommand.
 */
using CalsaLio.Strange;

namespace CalsaLio.Core.Signals
{
	public class EndLevelSignal : HSignal { }
}
