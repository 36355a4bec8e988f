/*
 * Derives a game name from the application identifier by deleting a fixed prefix and every dot,
 * and falls back to Unknown when nothing remains; FromBundleID computes the name once and caches
 * it.
 */
using UnityEngine;
using CalsaLio.Utils.Extensions;
using System;

namespace CalsaLio.Utils
{	
	public static class GameName
    {
        private static string cachedGameName = string.Empty;

        private const string UNKNOWN_GAME_NAME          = "Unknown";
        private const string PREFIX_TO_REMOVE_IN_BUNDLE = "com.huuugetaptapgames";

        public static string FromBundleID
        {
            get
            {
                if (cachedGameName.IsNullOrEmpty())
                {
                    cachedGameName = BundleIdToGameName(Application.identifier);
                }
                return cachedGameName;
            }
        }

        public static string BundleIdToGameName(string bundleId)
        {
            // Replace removes the prefix wherever it occurs, not only at the start; for example,
            // org.sample.Game, which lacks the prefix, becomes orgsampleGame.
            string bundleIdWithoutPrefix = bundleId.Replace(PREFIX_TO_REMOVE_IN_BUNDLE, string.Empty);
            string bundleIdWithoutDots   = bundleIdWithoutPrefix.Replace(".", string.Empty);
            return !string.IsNullOrEmpty(bundleIdWithoutDots) ? bundleIdWithoutDots : UNKNOWN_GAME_NAME;
        }
    }
}
