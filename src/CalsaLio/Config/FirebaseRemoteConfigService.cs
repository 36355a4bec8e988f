/*
 * Polls Firebase Remote Config every 300 seconds from a coroutine. After each fetch it activates
 * the fetched values, and when activation succeeds it invokes OnChanged and stores the local time
 * in a player-prefs string. TryApplyRemote writes the active value for a config's ConfigID into
 * that config as JSON. It skips configs not marked remote and keys that Firebase only has as a
 * static value. If starting a fetch throws, polling stops for the rest of the session.
 */
using System;
using System.Collections;
using System.Globalization;
using Firebase;
using Firebase.Extensions;
using Firebase.RemoteConfig;
using CalsaLio.Utils;
using CalsaLio.Utils.Extensions;
using CalsaLio.Utils.PlayerPrefs;
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.Events;

namespace CalsaLio.Config
{
    [UsedImplicitly]
    public class FirebaseRemoteConfigService : IRemoteConfigService, ILastConfigFetchTime
    {
        /// <summary>
        /// Seconds between fetch attempts. The wait starts as soon as a fetch is started, not when
        /// it completes.
        /// </summary>
        private const  float                        FETCH_DELAY = 300f;
        /// <summary>
        /// Kept across sessions under this key. It stays empty until the first successful
        /// activation.
        /// </summary>
        private static readonly StringPP  lastFetchTime = new StringPP("CalsaLio.Config.lastFetchTime", string.Empty);

        public UnityAction OnChanged { get; set; }

        string ILastConfigFetchTime.Value => lastFetchTime;

        public void Init()
        {
            CoroutineManager.StartCoroutine(FetchCor());
        }

        public void TryApplyRemote(AbstractConfig config)
        {
            if (config == null || !config.IsRemote)
                return;

            var remoteBundle = FirebaseRemoteConfig.GetValue(config.ConfigID);
            // StaticValue means Firebase has neither a remote nor a default value for the key, so
            // the config keeps its own values.
            if (remoteBundle.Source == ValueSource.StaticValue)
                return;

            try
            {
                config.ApplyJson(remoteBundle.StringValue);
            }
            catch (ArgumentException e)
            {
                Debug.LogWarning(e.Message);
            }
        }

        private IEnumerator FetchCor()
        {
            while (true)
            {
                try
                {
                    // The continuation runs on the main thread even when the fetch task fails, and
                    // it calls ActivateFetched regardless.
                    FirebaseRemoteConfig.FetchAsync().ContinueWithOnMainThread(task =>
                    {
                        Debug.Log("[Config] Remote configs fetched.");

                        if (FirebaseRemoteConfig.ActivateFetched())
                        {
                            OnChanged?.Dispatch();
                            // Formatted with the device's current culture, so the stored text
                            // differs between locales.
                            lastFetchTime.Value = DateTime.Now.ToString(CultureInfo.CurrentCulture);
                        }
                    });
                }
                catch (Exception exception)
                {
                    LogFetchCorException(exception);
                    // Leaves the loop, which ends the coroutine, so no further fetches are
                    // attempted.
                    break;
                }

                yield return new WaitForSeconds(FETCH_DELAY);
            }
        }

        private static void LogFetchCorException(Exception exception)
        {
            // Picks the log message by exception type. Both branches follow a stopped poll loop.
            if (exception is InitializationException || exception is TypeInitializationException)
            {
                Debug.LogErrorFormat(
                    "Firebase could not initialize remote_config. Stoping FetchCor.\n" +
                    "Probably invalid Google play services. \nError: \n{0}", exception);
            }
            else
            {
                Debug.LogErrorFormat(
                    "Firebase encountered a problem when tried to fetch remote config. Stoping FetchCor. " +
                    "\nError: \n{0}", exception);
            }
        }
    }
}
