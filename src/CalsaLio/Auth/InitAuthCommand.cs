/*
 * Calls Init on the injected IAuthService so that it is ready before any sign-in.
 */
using CalsaLio.Strange;
using CalsaLio.Auth;

namespace CalsaLio.Auth
{
	public class InitAuthCommand : HCommand
	{
		[Inject] private IAuthService auth;

		public override void Execute()
		{
			auth.Init();
		}
	}
}
