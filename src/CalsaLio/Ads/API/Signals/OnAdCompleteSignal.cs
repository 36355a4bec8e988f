using CalsaLio.Ads.API.Data;
using CalsaLio.Strange;

namespace CalsaLio.Ads.API.Signals
{
    /// <summary>
    /// A fullscreen ad has ended, with its result.
    /// </summary>
    public class OnAdCompleteSignal : HSignal<AdResultData> { }
}
