/*
 * Starts sign-in on the injected auth service; for AuthService, Init must already have run.
 */
using CalsaLio.Strange;
using CalsaLio.Auth;

namespace CalsaLio.Auth
{
    public class SignInAuthCommand : HCommand
    {
        [Inject] private IAuthService auth;

        public override void Execute()
        {
            auth.SignIn();
        }
    }
}
