/*
 * Sets up SRDebugger once and routes its options service to the game's own. The first run
 * initialises SRDebug, unregisters its default options service and adds build date and live user
 * ID entries under Framework. Every run registers the injected options service.
 */
using CalsaLio.Auth;
using CalsaLio.Development.API;
using CalsaLio.Development.API.Models;
using CalsaLio.Strange;
using SRF.Service;
using strange.extensions.mediation.api;
using SRDebugger.Services;

namespace CalsaLio.Development.Implementation.Commands
{
	public class InitSRDebuggerCommand : HCommand
	{
		[Inject]
		private IHOptionsService optionsService;
		
		[Inject]
		private IAuthService auth;
		
		private const string FRAMEWORK_CATEGORY = "Framework";
	
		public override void Execute()
		{
			// A registered debug service marks an earlier init, so repeated runs skip Init and do
			// not add the info entries twice.
			if (IsSRDebuggerInitialised == false)
			{	
				SRDebug.Init();
				SRServiceManager.UnRegisterService<IOptionsService>();
				
				SRDebug.Instance.AddSystemInfo(global::SRDebugger.InfoEntry.Create("Build date", BuildDate.TryGetBuildDate()), FRAMEWORK_CATEGORY);
				// The user ID is passed as a lambda, so it is read each time the entry is shown.
				SRDebug.Instance.AddSystemInfo(global::SRDebugger.InfoEntry.Create("User ID", () => auth.UserID), FRAMEWORK_CATEGORY);
			}
			
			SRServiceManager.RegisterService<IOptionsService>(optionsService);
		}
		
		private bool IsSRDebuggerInitialised => SRServiceManager.HasService<IDebugService>();
	}
}
