/*
 * Calls Init on the shared continue timer model when this command runs.
 */
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.Continue.Commands
{
    public class InitContinueTimerCommand : HCommand
    {
        [Inject] private IContinueTimerModel continueTimer { get; set;}
        
        public override void Execute()
        {
            continueTimer.Init();
        }
    }
}
