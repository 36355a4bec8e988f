/*
 * Fails the challenge through the model with the injected message, then dispatches the game-end
 * signal so the run ends.
 */
using CalsaLio.Challenges.API.Models;
using CalsaLio.Core.Signals;
using CalsaLio.Strange;

namespace CalsaLio.Challenges.Implementation.Commands
{
    public class ChallengeFailCommand : HCommand
    {
        [Inject]
        private string failMessage;
        [Inject]
        private IChallengesModel challengesModel;
        [Inject]
        private GameEndSignal gameEndSignal;

        public override void Execute()
        {
            challengesModel.Fail(failMessage);
            // Fail has already returned here, so game-end listeners see the model after the
            // failure is recorded.
            gameEndSignal.Dispatch();
        }
    }
}
