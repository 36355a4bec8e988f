using CalsaLio.Ads.API.Data;
using CalsaLio.Strange;

namespace CalsaLio.Ads.API.Signals
{
    /// <summary>
    /// A fullscreen ad was clicked.
    /// </summary>
    public class OnAdClickSignal : HSignal<AdShowData> { }
}
