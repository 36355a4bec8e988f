/*
 * An auth service that works fully offline. Init sets the offline UID and provider and dispatches
 * one authentication event with an empty old ID. The sign-in and sign-out calls do nothing, and
 * IsAuthenticated stays false.
 */
using JetBrains.Annotations;
using CalsaLio.Auth;

namespace CalsaLio.Auth
{
	[UsedImplicitly]
	public class NullAuthService : IAuthService
	{
		private const string AUTH_PROVIDER_OFFLINE = "offline";

		[Inject] public OnAuthenticateSignal OnAuthenticate { get; private set; }

		public string UserID { get; private set; }
		public bool IsAuthenticated { get; private set; }
		public string CurrentAuthProvider { get; private set; }

		public void Init()
		{
			UserID = AuthData.OFFLINE_UID;
			CurrentAuthProvider = AUTH_PROVIDER_OFFLINE;
			OnAuthenticate.Dispatch(new AuthData(string.Empty, UserID, CurrentAuthProvider));
		}

		public void SignIn()
		{
		}

		public void SignInWithFacebook()
		{
		}

		public void SignOut()
		{
		}
	}
}
