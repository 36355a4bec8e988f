/*
 * Adds a debug action that dispatches the top bar visibility signal. The listeners of that signal
 * decide how the bar changes.
 */
using CalsaLio.GameplayUI.TopBar;

namespace CalsaLio.Development.Implementation.Commands
{
	public class AddToggleTopBarDevAction : DevActionCommand
	{
		[Inject]
		private ToggleTopBarVisibilitySignal toggleTopBarVisibilitySignal;
	
		protected override void AddCommand()
		{
			AddCustomAction("Toggle Top Bar Visibility", ToggleTopBarVisibility);
		}
		
		private void ToggleTopBarVisibility()
		{
			toggleTopBarVisibilitySignal.Dispatch();
		}
	}
}
