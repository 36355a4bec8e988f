/*
 * Resumes the continue countdown only if the timer is on; nothing happens otherwise.
 */
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.API.Models;
using CalsaLio.Core.Signals;
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.Continue.Commands
{
    public class ResumeContinueTimerCommand : HCommand
    {
        [Inject] private IContinueTimerModel continueTimer { get;set;}
        [Inject] private GameEndSignal gameEnd { get;set;}
        [Inject] private IFullscreenAdsModel fullscreenAdsModel { get; set; }
        
        public override void Execute()
        {
            if (!continueTimer.IsOn)
            {
                return;
            }
            
            // With no continue ad ready, continuing is impossible, so the game ends instead of
            // counting down again.
            if (fullscreenAdsModel.IsAdReady(AdPlacement.Continue))
            {
                continueTimer.TryStartTimer();
            }
            else
            {
                gameEnd.Dispatch();
            }
        }
    }
}
