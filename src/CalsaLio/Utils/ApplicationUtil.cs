/*
 * Exposes the platform the app is currently running on.
 */
using UnityEngine;

namespace CalsaLio.Utils
{
    public static class ApplicationUtil
    {
        public static RuntimePlatform Platform => Application.platform;
    }
}
