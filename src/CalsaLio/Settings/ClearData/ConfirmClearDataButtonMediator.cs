/*
 * On click, dispatches ClearDataSignal and then disables the confirm button, so further taps
 * cannot dispatch the signal again.
 */
namespace CalsaLio.Settings.ClearData
{
    /// <summary>
    /// Mediator for <see cref="ConfirmClearDataButton"/>
    /// </summary>
    public class ConfirmClearDataButtonMediator : Strange.HButtonMediator<ConfirmClearDataButton>
    {
        [Inject]
        private ClearDataSignal clearDataSignal { get; set; }
        
        protected override void OnClick()
        {
            clearDataSignal.Dispatch();
            
            View.DisableButton();
        }
    }
}
