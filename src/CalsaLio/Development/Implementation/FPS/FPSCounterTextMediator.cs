/*
 * Pushes the model's latest FPS value to the view every frame, skipping any frame where no model
 * was injected.
 */
using CalsaLio.Strange;

namespace CalsaLio.Development.Implementation.FPS
{
	public class FPSCounterTextMediator : HMediator<FPSCounterText>
	{
		[Inject]
		private IFPSCounterModel fps;

		private void Update()
		{
			if (fps != null)
			{
				View.UpdateFPSText(fps.FPS);
			}
		}
	}
}
