using UnityEngine;

namespace CalsaLio.Utils
{
    public static class ApplicationUtil
    {
        /// <summary>
        /// Always Android, whatever the device actually runs on.
        /// </summary>
        public static RuntimePlatform Platform => RuntimePlatform.Android;
    }
}
