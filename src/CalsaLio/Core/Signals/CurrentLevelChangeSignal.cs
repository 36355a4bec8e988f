/*
 * Signal carrying an int. BindGameSignalsCommand routes it to UpdateCurrentLevelCommand.
 */
using CalsaLio.Strange;

namespace CalsaLio.Core.Signals
{
	public class CurrentLevelChangeSignal : HSignal<int> { }
}
