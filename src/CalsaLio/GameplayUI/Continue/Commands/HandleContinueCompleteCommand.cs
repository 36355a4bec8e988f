/*
 * Ends the game when the continue countdown completes, by dispatching the game end signal.
 */
using CalsaLio.Core.Signals;
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.Continue.Commands
{
    public class HandleContinueCompleteCommand : HCommand
    {
        [Inject] private GameEndSignal gameEnd { get; set; }
        
        public override void Execute()
        {
            gameEnd.Dispatch();
        }
    }
}
