using CalsaLio.Economy.API;
using CalsaLio.Strange;

namespace CalsaLio.Economy.Currency
{
    /// <summary>
    /// Raised with the new soft currency balance and its change.
    /// </summary>
    public class OnSoftCurrencySignal : HSignal<SoftCurrencyUpdateData>
    {
    }
}
