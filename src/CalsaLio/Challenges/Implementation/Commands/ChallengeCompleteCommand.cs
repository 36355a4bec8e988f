/*
 * Runs on ChallengeCompleteSignal. It marks the challenge complete in the model and then
 * dispatches GameEndSignal, which also triggers ChallengeFailOnGameEndCommand.
 */
using CalsaLio.Challenges.API.Models;
using CalsaLio.Core.Signals;
using CalsaLio.Strange;

namespace CalsaLio.Challenges.Implementation.Commands
{
    public class ChallengeCompleteCommand : HCommand
    {
        [Inject] private IChallengesModel challengesModel;
        [Inject] private GameEndSignal gameEndSignal;

        public override void Execute()
        {
            challengesModel.Complete();
            gameEndSignal.Dispatch();
        }
    }
}
