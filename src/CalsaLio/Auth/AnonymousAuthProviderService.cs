/*
 * Signs the player in to Firebase anonymously, or reuses the user who is already signed in.
 * Results come back through the callbacks passed to SignIn, which are stored and replaced on each
 * call. A failed or canceled attempt reports the error and schedules another attempt after a fixed
 * delay, so retries continue until one succeeds.
 */
using System.Collections;
using Firebase.Auth;
using Firebase.Extensions;
using UnityEngine;
using UnityEngine.Events;
using CalsaLio.Utils.Extensions;

namespace CalsaLio.Auth
{
    public class AnonymousAuthProviderService : IAuthProviderService
    {
        private const float SIGN_IN_RETRY_DELAY = 5;
        
        private UnityAction<FirebaseUser> OnSuccess { get; set; }
        private UnityAction OnError { get; set; }

        public void SignIn(UnityAction<FirebaseUser> onSuccess, UnityAction onError)
        {
            OnSuccess = onSuccess;
            OnError = onError;

            InternalSignIn();
        }

        private void InternalSignIn()
        {
            if (Firebase.HFirebaseAuth.Instance.CurrentUser != null)
            {
                OnSuccess.Dispatch(Firebase.HFirebaseAuth.Instance.CurrentUser);
            }
            else
            {
                Firebase.HFirebaseAuth.Instance.SignInAnonymouslyAsync().ContinueWithOnMainThread(OnAuth);
            }
        }

        private void OnAuth(System.Threading.Tasks.Task<FirebaseUser> task)
        {
            if (task.IsFaulted || task.IsCanceled)
            {
                // The retry is scheduled before OnError fires, so a failure calls the error
                // callback and may later call the success callback as well.
                Utils.CoroutineManager.StartCoroutine(SignInAnonymouslyDelayed(SIGN_IN_RETRY_DELAY));
                OnError.Dispatch();
                return;
            }

            OnSuccess.Dispatch(task.Result);
        }

        private IEnumerator SignInAnonymouslyDelayed(float delay)
        {
            yield return new WaitForSeconds(delay); 
            InternalSignIn();
        }
    }
}
