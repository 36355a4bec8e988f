/*
 * Parameterless signal that reloads gameplay, resets the score, timer and deaths, and may show an
 * ad.
 */
using CalsaLio.Strange;

namespace CalsaLio.Core.Signals
{
	public class GameRestartSignal : HSignal { }
}
