/*
 * Outcome of a shown ad: watched to the end, skipped, or failed.
 */
namespace CalsaLio.Ads.API.Data
{
    public enum AdResult
    {
        Finished,
        Skipped,
        Failed
    }
}
