using CalsaLio.Development.API.Models;
using CalsaLio.Strange;
using SRF.Service;
using SRDebugger.Services;
using UnityEngine;

namespace CalsaLio.Settings.ClearData
{
    /// <summary>
    /// Removes the debug console options and unregisters the SRDebugger options service.
    /// </summary>
    public class ClearDevConsoleCommand : HCommand
    {
        public override void Execute()
        {
            // The options service is bound by the development context, which exists only in debug
            // builds.
            if (!Debug.isDebugBuild)
            {
                return;
            }
            injectionBinder.GetInstance<IHOptionsService>().RemoveAllOptions();
            SRServiceManager.UnRegisterService<IOptionsService>();
        }
    }
}
