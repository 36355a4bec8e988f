/*
 * Grants a free letter when a free-letter ad finished and the model yields a letter. It then bumps
 * the free-letter count, collects the letter, and dispatches the executed signal.
 */
using CalsaLio.Ads.API.Data;
using CalsaLio.LetterCollection.API;
using CalsaLio.LetterCollection.API.Signals;
using CalsaLio.Strange;
using strange.extensions.injector.api;

namespace CalsaLio.LetterCollection.Implementation.Commands
{
    public class OnFreeLetterAdCommand : HCommand
    {
        [Inject]
        private AdResultData resultData;
        [Inject]
        private ILetterQuestModel lettersModel;
        [Inject]
        private OnFreeLetterExecutedSignal onFreeLetter;
        
        public override void Execute()
        {
            // Evaluation stops at the first failing check, so TryGetLetter is reached only for a
            // finished free-letter ad.
            if (resultData.placement != AdPlacement.FreeLetter
             || resultData.result != AdResult.Finished
             || !lettersModel.TryGetLetter(out char letter, true))
            {
                return;
            }

            lettersModel.LetterData.FreeLettersCount++;
            lettersModel.CollectLetter(letter, true);

            onFreeLetter.Dispatch();
        }
    }
}
