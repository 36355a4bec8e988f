/*
 * Lazily fetches and caches the FirebaseDatabase for the shared app on first access. Unlike the
 * auth wrapper, Reset only drops the reference and does not dispose it.
 */
using Firebase.Database;
using UnityEngine;

namespace CalsaLio.Firebase
{
    public static class HFirebaseDatabase
    {
        private static FirebaseDatabase instance;

        public static FirebaseDatabase Instance =>
            instance ?? (instance = FirebaseDatabase.GetInstance(HFirebaseApp.Instance));

        public static void Reset()
        {
            if (instance == null)
            {
                Debug.LogFormat("[FirebaseDatabase] Instance is null.");
                return;
            }

            instance = null;
        }
    }
}
