/*
 * One sign-in route that passes a Firebase user to onSuccess or calls onError.
 */
using Firebase.Auth;
using UnityEngine.Events;

namespace CalsaLio.Auth {
    public interface IAuthProviderService {
        void SignIn(UnityAction<FirebaseUser> onSuccess, UnityAction onError);
    }
}
