/*
 * Wipes all prefs through HPlayerPrefs but keeps the ads-enabled flag. The flag is read before
 * DeleteAll and written back after, so ads that were disabled stay disabled.
 */
using CalsaLio.Ads.API.Models;
using CalsaLio.Strange;
using CalsaLio.Utils.PlayerPrefs;

namespace CalsaLio.Settings.ClearData
{
    /// <summary>
    /// Command for clearing PlayerPrefs
    /// </summary>
    public class ClearPrefsCommand : HCommand
    {
        [Inject]
        private IAdsEnabledModel adsEnabledModel { get; set; }
        
        public override void Execute()
        {
            bool isContextAdsEnabled = adsEnabledModel.AreAdsEnabled;

            HPlayerPrefs.DeleteAll();
            
            adsEnabledModel.EnableAds(isContextAdsEnabled);
        }
    }
}
