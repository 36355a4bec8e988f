/*
 * Command that sets the game-end model's deaths-during-gameplay count back to zero.
 * GameRestartSignal triggers it.
 */
using CalsaLio.Core.Models;
using CalsaLio.Strange;

namespace CalsaLio.Core.Commands
{
    public class ResetDeathsDuringGameplayCountCommand : HCommand
    {
        [Inject]
        private IGameEndModel gameEndModel;

        public override void Execute()
        {
            gameEndModel.DeathsDuringGameplayCount = 0;
        }
    }
}
