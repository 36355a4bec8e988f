/*
 * Sorts placements into interstitial and rewarded ones; the banner is neither.
 */
namespace CalsaLio.Ads.API.Data
{
    public static class AdPlacementExtensions
    {
        public static bool IsInterstitial(this AdPlacement placement)
        {
            return placement == AdPlacement.Default || placement == AdPlacement.Restart;
        }

        public static bool IsRewarded(this AdPlacement placement)
        {
            return !placement.IsInterstitial() && placement != AdPlacement.Banner;
        }
    }
}
