/*
 * A replay click dispatches the game restart signal with no further check.
 */
using CalsaLio.Core.Signals;
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.BottomMenu
{
	public class ReplayButtonMediator : HButtonMediator<ReplayButton>
	{
		[Inject] private GameRestartSignal gameRestart { get; set; }

	    protected override void OnClick()
	    {
	        gameRestart.Dispatch();
	    }
	}
}
