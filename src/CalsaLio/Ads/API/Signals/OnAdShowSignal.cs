using CalsaLio.Ads.API.Data;
using CalsaLio.Strange;

namespace CalsaLio.Ads.API.Signals
{
    /// <summary>
    /// An ad of a placement has started to show.
    /// </summary>
    public class OnAdShowSignal : HSignal<AdShowData> { }
}
