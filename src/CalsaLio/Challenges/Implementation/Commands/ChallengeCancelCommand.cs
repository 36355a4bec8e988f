/*
 * Runs when ChallengeCancelSignal is dispatched and tells the shared challenges model to cancel.
 */
using CalsaLio.Challenges.API.Models;
using CalsaLio.Strange;

namespace CalsaLio.Challenges.Implementation.Commands
{
    public class ChallengeCancelCommand : HCommand
    {
        [Inject] private IChallengesModel challengesModel;

        public override void Execute()
        {
            challengesModel.Cancel();
        }
    }
}
