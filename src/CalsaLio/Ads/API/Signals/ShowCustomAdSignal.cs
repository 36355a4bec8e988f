using CalsaLio.Strange;
using UnityEngine.Events;

namespace CalsaLio.Ads.API.Signals
{
    /// <summary>
    /// Asks for the Custom rewarded ad; the action is told whether it was watched to the end.
    /// </summary>
    public class ShowCustomAdSignal : HSignal<UnityAction<bool>> { }
}
