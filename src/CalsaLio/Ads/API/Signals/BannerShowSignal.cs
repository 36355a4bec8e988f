using CalsaLio.Ads.API.Data;
using CalsaLio.Strange;

namespace CalsaLio.Ads.API.Signals
{
    /// <summary>
    /// The banner has loaded; the float is its height on screen in pixels.
    /// </summary>
    public class BannerShowSignal : HSignal<AdShowData, float> { }
}
