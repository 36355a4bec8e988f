/*
 * Starts the challenge whose id was injected into the command by handing that id to the challenges
 * model.
 */
using CalsaLio.Challenges.API.Models;
using CalsaLio.Strange;

namespace CalsaLio.Challenges.Implementation.Commands
{
    public class ChallengeStartCommand : HCommand
    {
        [Inject]
        private string challengeId;
        [Inject]
        private IChallengesModel challengesModel;

        public override void Execute()
        {
            challengesModel.Start(challengeId);
        }
    }
}
