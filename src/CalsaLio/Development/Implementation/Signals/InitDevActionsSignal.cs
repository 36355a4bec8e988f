/*
 * StrangeIoC signal without a payload; dispatching it runs any commands bound to it.
 */
using JetBrains.Annotations;

namespace CalsaLio.Development.Implementation.Signals
{
	[UsedImplicitly]
	public class InitDevActionsSignal : strange.extensions.signal.impl.Signal
	{
		
	}
}
