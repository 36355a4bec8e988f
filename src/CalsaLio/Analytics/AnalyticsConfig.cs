/*
 * Editor-created asset holding the analytics settings: an HBI section and an AppsFlyer section
 * whose only setting is a dev key, empty by default.
 */
using CalsaLio.Config;

namespace CalsaLio.Analytics
{
    [UnityEngine.CreateAssetMenu(fileName = nameof(AnalyticsConfig) + ".asset", menuName = "CalsaLio/Analytics/" + nameof(AnalyticsConfig))]
    public class AnalyticsConfig : AbstractConfig
    {
        public HBIAnalyticsConfig HBI;
        
        public AFAnalyticsConfig AppsFlyer;
    }
    
    [System.Serializable]
    public class AFAnalyticsConfig
    {
        public string devKey = string.Empty;
    }
}
