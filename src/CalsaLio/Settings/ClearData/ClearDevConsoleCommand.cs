using CalsaLio.Development.API.Models;
using CalsaLio.Strange;
using SRF.Service;
using SRDebugger.Services;

namespace CalsaLio.Settings.ClearData
{
    /// <summary>
    /// Removes the debug console options and unregisters the SRDebugger options service.
    /// </summary>
    public class ClearDevConsoleCommand : HCommand
    {
        [Inject]
        private IHOptionsService optionsService;
        public override void Execute()
        {
            optionsService.RemoveAllOptions();
            SRServiceManager.UnRegisterService<IOptionsService>();
        }
    }
}
