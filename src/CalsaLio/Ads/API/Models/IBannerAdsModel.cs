/*
 * Banner ad contract that adds creating and destroying the banner and the last reported banner
 * height.
 */
namespace CalsaLio.Ads.API.Models
{
    public interface IBannerAdsModel : IBaseAdsModel
    {
        bool IsBannerShown { get; }
        float LastShownBannerHeight { get; }

        void CreateBanner();
        void DestroyBanner();
    }
}
