/*
 * Routes an injected ad result to the continue timer model: a finished ad calls Continue, a
 * skipped ad calls Skip, and any other result leaves the model untouched unless it is a failure.
 */
using CalsaLio.Ads.API.Data;
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.Continue.Commands
{
    /// <summary>
    /// Acts only on results for the continue placement. A failed ad restarts the countdown it
    /// stopped.
    /// </summary>
    public class TryContinueGameplayOnAdCommand : HCommand
    {
        [Inject] private AdResultData resultData { get; set; }
        [Inject] private IContinueTimerModel continueTimerModel { get; set; }
        
        public override void Execute()
        {
            if (resultData.placement == AdPlacement.Continue)
            {
                if (resultData.result == AdResult.Finished)
                {
                    continueTimerModel.Continue();
                }
                else if (resultData.result == AdResult.Skipped)
                {
                    continueTimerModel.Skip();
                }
                else if (resultData.result == AdResult.Failed && continueTimerModel.IsOn)
                {
                    continueTimerModel.TryStartTimer();
                }
            }
        }
    }
}
