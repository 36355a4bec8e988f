using CalsaLio.Strange;

namespace CalsaLio.Ads.API.Signals
{
    /// <summary>
    /// The banner was destroyed.
    /// </summary>
    public class BannerHideSignal : HSignal { }
}
