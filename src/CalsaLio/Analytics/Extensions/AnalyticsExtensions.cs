using CalsaLio.Ads.API.Data;
using CalsaLio.API;

namespace CalsaLio.Analytics.Extensions
{
    public static class AnalyticsExtensions
    {
        /// <summary>
        /// The id as analytics names it: category and item joined, e.g. "Preset_Hearts".
        /// </summary>
        public static string ToAnalytics(this CustomizationID customizationID)
        {
            return customizationID.categoryID + "_" + customizationID.itemID;
        }

        /// <summary>
        /// The ad_type value of a placement: banner, interstitial or rewarded_video.
        /// </summary>
        public static string ToAdType(this AdPlacement placement)
        {
            if (placement == AdPlacement.Banner)
                return AnalyticsCategory.Advertisement.AdType.BANNER;
            return placement.IsInterstitial() ? AnalyticsCategory.Advertisement.AdType.INTERSTITIAL : AnalyticsCategory.Advertisement.AdType.REWARDED_VIDEO;
        }
    }
}
