/*
 * Config asset that holds two Firebase project settings blocks, plus an extension that converts a
 * block into Firebase AppOptions. The public GetFirebaseAppOptions always reads the production
 * block.
 */
using System;
using CalsaLio.Config;
using UnityEngine;
using JetBrains.Annotations;

namespace CalsaLio.Firebase
{
    [CreateAssetMenu(fileName = "FirebaseConfig", menuName = "CalsaLio/AppSetup/FirebaseConfig")]
    public class FirebaseConfig : AbstractConfig
    {
        public FirebaseProjectConfig sandbox;
        public FirebaseProjectConfig production;
    }

    [Serializable]
    public class FirebaseProjectConfig
    {
        [UsedImplicitly] public string databaseURL;

        [UsedImplicitly] public string apiKey;

        [UsedImplicitly] public string projectID;
    }

    public static class FirebaseConfigExtensions
    {
        public static global::Firebase.AppOptions GetFirebaseAppOptions(this FirebaseConfig config)
        {
            return GetFirebaseAppOptions(config.production);
        }

        private static global::Firebase.AppOptions GetFirebaseAppOptions(FirebaseProjectConfig projectConfig)
        {
            return new global::Firebase.AppOptions
            {
                // new Uri throws on a null, empty or relative string, so a bad databaseURL fails
                // here; HFirebaseApp.Create catches and logs that exception.
                DatabaseUrl = new Uri(projectConfig.databaseURL),
                ApiKey = projectConfig.apiKey,
                ProjectId = projectConfig.projectID,
            };
        }


    }
}
