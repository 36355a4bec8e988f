/*
 * Manages the player's Firebase identity and announces each change of user ID through
 * OnAuthenticateSignal. Init must run before SignIn, because it creates the anonymous provider.
 * SignIn reuses the current Firebase user when there is one, and otherwise signs in anonymously. A
 * failed anonymous attempt falls back to the offline ID. The provider name is written to player
 * prefs on every handled result, while the UID is held only in memory.
 */
using Firebase.Auth;
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.Events;
using CalsaLio.Utils.PlayerPrefs;

namespace CalsaLio.Auth
{
    [UsedImplicitly]
    public class AuthService : IAuthService
    {
        private const string PLAYER_PREFS_AUTH_PROVIDER = "CalsaLio.Auth.authProvider";
        private const string AUTH_PROVIDER_ANONYMOUS = "anonymous";
        private const string AUTH_PROVIDER_OFFLINE = "offline";
        private const string AUTH_PROVIDER_FACEBOOK = "facebook";

        [Inject] public OnAuthenticateSignal OnAuthenticate { get; private set; }

        public string UserID => uid;
        public bool IsAuthenticated => Firebase.HFirebaseAuth.Instance.CurrentUser != null;

        public string CurrentAuthProvider
        {
            get => HPlayerPrefs.GetString(PLAYER_PREFS_AUTH_PROVIDER, string.Empty);
            private set => HPlayerPrefs.SetString(PLAYER_PREFS_AUTH_PROVIDER, value);
        }

        private IAuthProviderService anonProvider;
        private IAuthProviderService fbProvider;

        private string uid = string.Empty;

        public void Init()
        {
            Debug.Log("[Auth] Initializing...");
            anonProvider = new AnonymousAuthProviderService();
        }

        public void SignIn()
        {
            // An already signed-in Firebase user is accepted as is and keeps the provider name
            // stored from the earlier session.
            if (IsAuthenticated) HandleNewUID(Firebase.HFirebaseAuth.Instance.CurrentUser.UserId, CurrentAuthProvider);
            else SignInAnonymous();
        }
        
        public void SignInWithFacebook()
        {
            Debug.LogError($"[Auth] Facebook auth functionality is not ready and is disabled right now.");
        }

        public void SignOut()
        {
            Debug.Log("[Auth] Sign out.");
            Firebase.HFirebaseAuth.Instance.SignOut();
        }

        private void SignInAnonymous()
        {
            Debug.Log("[Auth] Sign in anonymous.");
            anonProvider.SignIn(OnAnonymousSuccess, OnAnonymousError);
        }

        private void OnAnonymousSuccess(FirebaseUser user)
        {
            Debug.Log("[Auth] Anonymous sign in success.");
            HandleNewUID(user.UserId, AUTH_PROVIDER_ANONYMOUS);
        }

        private void OnAnonymousError()
        {
            Debug.LogWarning("[Auth] Anonymous sign in error.");
            // The anonymous provider keeps retrying after an error, so this offline ID can later
            // be replaced by a real UID, and the signal then fires a second time.
            HandleNewUID(AuthData.OFFLINE_UID, AUTH_PROVIDER_OFFLINE);
        }

        private void OnFacebookSuccess(FirebaseUser user)
        {
            Debug.Log("[Auth] Facebook sign in success.");
            HandleNewUID(user.UserId, AUTH_PROVIDER_FACEBOOK);
        }

        private void OnFacebookError()
        {
            Debug.LogWarning("[Auth] Facebook sign in error.");
        }

        private void HandleNewUID(string newUID, string authProvider)
        {
            var oldUID = uid;

            CurrentAuthProvider = authProvider;
            uid = newUID;

            // The signal fires only when the UID changes. Starting from empty, a first sign-in as
            // X dispatches (empty, X). A repeat SignIn with X updates the stored provider but
            // dispatches nothing.
            if (uid != oldUID)
            {
                Debug.LogFormat("[Auth] User authenticated. UID: {0}, providerID: {1}.", uid,
                    IsAuthenticated ? Firebase.HFirebaseAuth.Instance.CurrentUser.ProviderId : AUTH_PROVIDER_OFFLINE);
                OnAuthenticate.Dispatch(new AuthData(oldUID, uid, authProvider));
            }
        }
    }
}
