/*
 * Lazily fetches and caches the FirebaseAuth for the shared app on first access. Reset disposes it
 * and clears the cache, so the next access fetches a fresh one.
 */
using Firebase.Auth;
using UnityEngine;

namespace CalsaLio.Firebase
{
    public static class HFirebaseAuth
    {
        private static FirebaseAuth instance;

        public static FirebaseAuth Instance => instance ?? (instance = FirebaseAuth.GetAuth(HFirebaseApp.Instance));

        public static void Reset()
        {
            if (instance == null)
            {
                Debug.LogFormat("[FirebaseAuth] Instance is null.");
                return;
            }

            instance.Dispose();
            instance = null;
        }
    }
}
