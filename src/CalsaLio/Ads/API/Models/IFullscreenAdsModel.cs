/*
 * Contract for fullscreen ads for each placement: check whether one is ready, try to show it, and
 * learn the result through the OnAdComplete signal. It also reports the provider id.
 */
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.API.Signals;

namespace CalsaLio.Ads.API.Models
{
    public interface IFullscreenAdsModel : IBaseAdsModel
    {
        OnAdCompleteSignal OnAdComplete { get; }

        bool IsAdReady(AdPlacement placement);
        bool TryShowAd(AdPlacement placement);

        string GetProviderId();
    }
}
