/*
 * Stores the player's terms and ads consent in player prefs under two keys. The Has methods report
 * whether a choice was ever saved, and the launch flow uses them to pick which window to show. The
 * Get methods read the stored value, defaulting to false.
 */
using CalsaLio.Utils.PlayerPrefs;

namespace CalsaLio.GDPR.API
{
    public static class PlayerConsents
    {
        private const string GDPR_CONSENT = "CalsaLio.Privacy.GDPRConsent";
        private const string ADS_CONSENT = "CalsaLio.Privacy.AdsConsent";

        public static bool HasGDPRConsent()
        {
            return HPlayerPrefs.HasKey(GDPR_CONSENT);
        }
        
        public static bool GetGDPRConsent()
        {
            return HPlayerPrefs.GetBool(GDPR_CONSENT, false);
        }

        /// <summary>
        /// Only ever writes true; declining the terms stores nothing, so HasGDPRConsent keeps
        /// returning false.
        /// </summary>
        public static void SetGDPRConsent()
        {
            HPlayerPrefs.SetBool(GDPR_CONSENT, true);
        }
        
        public static bool HasAdsConsent()
        {
            return HPlayerPrefs.HasKey(ADS_CONSENT);
        }
        
        public static bool GetAdsConsent()
        {
            return HPlayerPrefs.GetBool(ADS_CONSENT, false);
        }
        
        public static void SetAdsConsent(bool consent)
        {
            HPlayerPrefs.SetBool(ADS_CONSENT, consent);
        }
    }
}
