/*
 * Initialises the injected challenges model, which is the cross-context singleton registered by
 * BindChallengesCommand.
 */
using CalsaLio.Challenges.API.Models;
using CalsaLio.Strange;

namespace CalsaLio.Challenges.ContextBinding
{
    public class InitChallengesModelCommand : HCommand
    {
        [Inject] private IChallengesModel challengesModel;

        public override void Execute()
        {
            challengesModel.Init();
        }
    }
}
