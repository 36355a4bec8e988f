/*
 * Calls Init on the injected letter quest model, then on the letters bonus model.
 */
using CalsaLio.LetterCollection.API;
using CalsaLio.Strange;
using strange.extensions.injector.api;

namespace CalsaLio.LetterCollection.ContextBinding
{
    public class InitLettersCommand : HCommand
    {
        [Inject]
        private ILetterQuestModel lettersModel;
        [Inject]
        private ILettersBonusModel rewardModel;

        public override void Execute()
        {
            lettersModel.Init();
            rewardModel.Init();
        }
    }
}
