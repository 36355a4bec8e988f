/*
 * An ad shown or clicked: its placement and the provider that showed it.
 */
namespace CalsaLio.Ads.API.Data
{
    public class AdShowData
    {
        public readonly AdPlacement placement;
        public readonly string providerId;

        public AdShowData(AdPlacement placement, string providerId)
        {
            this.placement = placement;
            this.providerId = providerId;
        }
    }
}
