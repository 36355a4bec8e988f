/*
 * Asset holding a build date string. It is loaded from Resources by name, and the asset is
 * unloaded right after the string is read.
 */
using UnityEngine;

namespace CalsaLio.Development.API
{
    /// <summary>
    /// Stores date of latest build
    /// </summary>
    public class BuildDate: ScriptableObject
    {
        public string buildDate;


        public static string TryGetBuildDate()
        {
            var asset = Resources.Load<BuildDate>("BuildDate");
            if (asset != null)
            {
                var result = asset.buildDate;
                Resources.UnloadAsset(asset);
                return result;
            }

            // Returned when no BuildDate asset is found in Resources.
            return string.Empty;
        }
    }
}
