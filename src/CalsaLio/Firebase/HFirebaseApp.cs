/*
 * Static holder for one named FirebaseApp that the auth and database wrappers build on. Create
 * fills it once: it reuses an app already registered under the fixed name, or builds a new one
 * from the config. Instance returns the holder's app and logs an error while it is unset. Reset
 * clears the reference without disposing the app.
 */
using System;
using Firebase;
using UnityEngine;

namespace CalsaLio.Firebase
{
    public static class HFirebaseApp
    {
        private const string DORRANIA_BLAST_APP = "huuugeblast";
        private static FirebaseApp instance;

        public static void Create(FirebaseConfig config)
        {
            // A second Create is ignored with an error log, so the first config wins.
            if (instance != null)
            {
                Debug.LogError("[HFirebaseApp] FirebaseApp already exists.");
                return;
            }

            try
            {
                if (FirebaseApp.GetInstance(DORRANIA_BLAST_APP) != null)
                {
                    instance = FirebaseApp.GetInstance(DORRANIA_BLAST_APP);
                }
                else
                {
                    instance = FirebaseApp.Create(config.GetFirebaseAppOptions(), DORRANIA_BLAST_APP);
                }
            }
            catch (Exception e)
            {
                // Any failure, including a bad database URL, is only logged. That leaves instance
                // null, so Instance later returns null.
                Debug.LogErrorFormat("[HFirebaseApp] Exception caught {0}", e);
            }
        }

        public static FirebaseApp Instance
        {
            get
            {
                if (instance == null)
                {
                    Debug.LogError(
                        "[HFirebaseApp] FirebaseApp is null. It needs to be created first using HFirebaseApp.Create().");
                }

                return instance;
            }
        }

        public static void Reset()
        {
            if (instance == null)
            {
                Debug.LogError(
                    "[HFirebaseApp] FirebaseApp is null. It seems it was removed earlier than expected. Please fix.");
                return;
            }

            instance = null;
        }
    }
}
