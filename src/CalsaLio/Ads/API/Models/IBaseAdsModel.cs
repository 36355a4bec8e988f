/*
 * Members that fullscreen and banner ad models share: setting consent and resetting callbacks.
 */
namespace CalsaLio.Ads.API.Models
{
    public interface IBaseAdsModel
    {
        void SetConsent(bool consent);
        void ResetCallbacks();
    }
}
