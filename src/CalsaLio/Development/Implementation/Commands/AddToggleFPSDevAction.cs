/*
 * Adds a debug action that shows or hides the injected FPS counter text; the text saves that
 * choice itself.
 */
using CalsaLio.Development.Implementation.FPS;

namespace CalsaLio.Development.Implementation.Commands
{
	public class AddToggleFPSDevAction : DevActionCommand
	{
		[Inject]
		private FPSCounterText fps;
	
		protected override void AddCommand()
		{
			AddCustomAction("Toggle fps counter", ToggleFPSCounter);
		}
		
		private void ToggleFPSCounter()
		{
			fps.ToggleActive();
		}
	}
}
