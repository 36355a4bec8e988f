/*
 * When the game ends, fails the active challenge with a null message; if no challenge is active,
 * it does nothing.
 */
using CalsaLio.Challenges.API.Models;
using CalsaLio.Strange;

namespace CalsaLio.Challenges.Implementation.Commands
{
    public class ChallengeFailOnGameEndCommand : HCommand
    {
        [Inject]
        private IChallengesModel challengesModel;

        public override void Execute()
        {
            if (challengesModel.IsChallengeActive)
            {
                challengesModel.Fail(null);
            }
        }
    }
}
