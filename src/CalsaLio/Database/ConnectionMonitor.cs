/*
 * Polls Application.internetReachability from a coroutine run by CoroutineManager, logging the
 * starting state once and afterwards only a state that differs from the last one logged.
 */
using System.Collections;
using CalsaLio.Utils;
using UnityEngine;

namespace CalsaLio.Database
{
    /// <summary>
    /// Logs each change of the network reachability, checked once a second in real time.
    /// </summary>
    public static class ConnectionMonitor
    {
        private const float CHECK_INTERVAL = 1f;

        public static void Start()
        {
            // Each call starts its own endless loop, and none is stopped here.
            CoroutineManager.StartCoroutine(Monitor());
        }

        private static IEnumerator Monitor()
        {
            NetworkReachability last = Application.internetReachability;
            Debug.LogFormat("[ConnectionMonitor] {0}", last);
            while (true)
            {
                // A realtime wait keeps the one-second pace when Time.timeScale is zero or scaled.
                yield return new WaitForSecondsRealtime(CHECK_INTERVAL);
                if (Application.internetReachability != last)
                {
                    last = Application.internetReachability;
                    Debug.LogFormat("[ConnectionMonitor] {0}", last);
                }
            }
        }
    }
}
