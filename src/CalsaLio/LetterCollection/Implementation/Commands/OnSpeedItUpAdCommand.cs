/*
 * Skips word time when the quest is enabled and a speed-up-word-timer ad finished, then dispatches
 * the executed signal.
 */
using CalsaLio.Ads.API.Data;
using CalsaLio.LetterCollection.API;
using CalsaLio.LetterCollection.API.Signals;
using CalsaLio.Strange;
using strange.extensions.injector.api;

namespace CalsaLio.LetterCollection.Implementation.Commands
{
    public class OnSpeedItUpAdCommand : HCommand
    {
        [Inject]
        private AdResultData resultData;
        [Inject]
        private ILetterQuestModel lettersModel;
        [Inject]
        private OnSpeedItUpExecutedSignal onSpeedItUpExecuted;
        
        public override void Execute()
        {
            // This command runs for every ad completion alongside the free-letter command, so
            // other placements and unfinished results exit here.
            if (!lettersModel.IsEnabled 
                || resultData.placement != AdPlacement.SpeedUpWordTimer 
                || resultData.result != AdResult.Finished)
            {
                return;
            }

            lettersModel.WordData.SkipWordTime();
            onSpeedItUpExecuted.Dispatch();
        }
    }
}
