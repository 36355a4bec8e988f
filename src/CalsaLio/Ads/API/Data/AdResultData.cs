/*
 * The result of a shown fullscreen ad: the placement it was shown for, how it ended, and the
 * provider that showed it.
 */
namespace CalsaLio.Ads.API.Data
{
    public class AdResultData
    {
        public readonly AdPlacement placement;
        public readonly AdResult result;
        public readonly string providerId;

        public AdResultData(AdPlacement placement, AdResult result, string providerId)
        {
            this.placement = placement;
            this.result = result;
            this.providerId = providerId;
        }
    }
}
