using CalsaLio.Strange;

namespace CalsaLio.Ads.API.Signals
{
    /// <summary>
    /// The banner was clicked.
    /// </summary>
    public class BannerClickSignal : HSignal { }
}
