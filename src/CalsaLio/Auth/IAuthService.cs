/*
 * Authentication front end. Call Init first, then sign in, sign in with Facebook, or sign out.
 * OnAuthenticate signals the result, and the user id and current provider can be read.
 */
namespace CalsaLio.Auth {
    public interface IAuthService
    {
        OnAuthenticateSignal OnAuthenticate { get; }

        string UserID { get; }
        bool IsAuthenticated { get; }
        string CurrentAuthProvider { get; }

        void Init();
        
        void SignIn();
        void SignInWithFacebook();
        void SignOut();
    }
}
