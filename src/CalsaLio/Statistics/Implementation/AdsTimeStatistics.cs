/*
 * Holds the last interstitial and rewarded ad times and reports the later one as LastAdTime; for
 * example, 40.5 and 95 give 95. The ToString labels use nameof, so they follow renames.
 */
using UnityEngine;

namespace CalsaLio.Statistics.Implementation
{
    /// <summary>
    /// Data for ads time statistics.
    /// </summary>
    public class AdsTimeStatistics
    {
        public float LastInterstitialAdTime { get; set; }
        public float LastRewardedAdTime { get; set; }
        public float LastAdTime => Mathf.Max(LastRewardedAdTime, LastInterstitialAdTime);
        
        public override string ToString()
        {
            return $"{nameof(LastInterstitialAdTime)}: {LastInterstitialAdTime}\n" +
                   $"{nameof(LastRewardedAdTime)}: {LastRewardedAdTime}";
        }
    }
}
