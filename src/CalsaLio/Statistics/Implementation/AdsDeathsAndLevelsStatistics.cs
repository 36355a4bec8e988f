/*
 * Holds two counts, one for each ad type, and reports the larger as LastAdDeathsAndLevelsCount;
 * for example, interstitial 12 and rewarded 7 give 12. ToString prints both counts on separate
 * lines.
 */
using UnityEngine;

namespace CalsaLio.Statistics.Implementation
{
    /// <summary>
    /// Data for ads deaths and levels statistics.
    /// </summary>
    public class AdsDeathsAndLevelsStatistics
    {
        public int LastInterstitialCount { get; set; }
        public int LastRewardedCount { get; set; }
        public int LastAdDeathsAndLevelsCount => Mathf.Max(LastRewardedCount, LastInterstitialCount);
        
        public override string ToString()
        {
            return $"LastInterstitialAdDeathsCount: {LastInterstitialCount}\n" +
                   $"LastRewardedAdDeathsCount: {LastRewardedCount}";
        }
    }
}
