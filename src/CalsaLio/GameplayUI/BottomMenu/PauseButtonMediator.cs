/*
 * A click on the bottom menu's pause button only dispatches the game pause signal, and whatever
 * listens to it does the pausing.
 */
using CalsaLio.Core.Signals;
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.BottomMenu
{
    public class PauseButtonMediator : HButtonMediator<PauseButton>
    {
        [Inject] private GamePauseSignal gamePause { get; set; }

        protected override void OnClick()
        {
            gamePause.Dispatch();
        }
    }
}
