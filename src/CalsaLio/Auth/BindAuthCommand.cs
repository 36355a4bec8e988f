/*
 * Registers AuthService as the single IAuthService shared across contexts.
 */
using CalsaLio.Strange;
using CalsaLio.Auth;

namespace CalsaLio.Auth
{
	public class BindAuthCommand : HBindCommand
	{
		public override void Execute()
		{
			injectionBinder.Bind<IAuthService>().To<AuthService>().ToSingleton().CrossContext();
		}
	}
}
