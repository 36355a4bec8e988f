/*
 * Starts the development context if one is registered and does nothing otherwise.
 */
using CalsaLio.Development.Context;
using CalsaLio.Strange;

namespace CalsaLio.Development.Implementation.Commands
{
	public class TryStartDevContextCommand : HCommand
	{
		public override void Execute()
		{
			var devContext = HContext.GetContext<DevelopmentContext>();

			if (devContext != null)
			{
				devContext.Start();
			}
		}
	}
}
