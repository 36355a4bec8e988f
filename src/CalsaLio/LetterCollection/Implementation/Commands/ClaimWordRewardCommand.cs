/*
 * Runs on OnWordClaimedSignal and has the letters bonus model collect the reward item.
 */
using CalsaLio.LetterCollection.API;
using CalsaLio.Strange;
using strange.extensions.injector.api;

namespace CalsaLio.LetterCollection.Implementation.Commands
{
    public class ClaimWordRewardCommand : HCommand
    {
        [Inject]
        private ILettersBonusModel lettersRewardModel;

        public override void Execute()
        {
            lettersRewardModel.CollectItem();
        }
    }
}
