// Stand-in for Firebase Authentication (Firebase.Auth): anonymous sign-in on this device; the user id is kept in PlayerPrefs per app.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Firebase.Auth
{
	public class FirebaseUser
	{
		internal FirebaseUser(string userId)
		{
			UserId = userId;
		}

		public string UserId { get; }
		public string ProviderId => "firebase";
	}

	public class FirebaseAuth : IDisposable
	{
		private static readonly Dictionary<FirebaseApp, FirebaseAuth> auths = new Dictionary<FirebaseApp, FirebaseAuth>();

		static FirebaseAuth()
		{
			UnityEngine.EngineLoop.Resetting += auths.Clear;
		}

		private readonly FirebaseApp app;
		private readonly string prefsKey;

		private FirebaseAuth(FirebaseApp app)
		{
			this.app = app;
			prefsKey = "Firebase.Auth." + app.Name + ".uid";
			var uid = UnityEngine.PlayerPrefs.GetString(prefsKey, string.Empty);
			if (uid.Length > 0)
			{
				CurrentUser = new FirebaseUser(uid);
			}
		}

		public FirebaseUser CurrentUser { get; private set; }

		public static FirebaseAuth GetAuth(FirebaseApp app)
		{
			if (app == null)
			{
				throw new ArgumentNullException(nameof(app));
			}
			if (!auths.TryGetValue(app, out var auth))
			{
				auths[app] = auth = new FirebaseAuth(app);
			}
			return auth;
		}

		public Task<FirebaseUser> SignInAnonymouslyAsync()
		{
			if (CurrentUser == null)
			{
				CurrentUser = new FirebaseUser(Guid.NewGuid().ToString("N"));
				UnityEngine.PlayerPrefs.SetString(prefsKey, CurrentUser.UserId);
				UnityEngine.PlayerPrefs.Save();
			}
			// The user is made on the device and the task is already complete, whereas the SDK
			// signs in over the network and finishes later.
			return Task.FromResult(CurrentUser);
		}

		public void SignOut()
		{
			CurrentUser = null;
			UnityEngine.PlayerPrefs.DeleteKey(prefsKey);
			UnityEngine.PlayerPrefs.Save();
		}

		public void Dispose()
		{
			if (auths.TryGetValue(app, out var auth) && auth == this)
			{
				auths.Remove(app);
			}
		}
	}
}
