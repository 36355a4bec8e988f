using CalsaLio.Strange;

namespace CalsaLio.Economy.Bonuses.Currency
{
    /// <summary>
    /// Raised with the amount of the currency bonus being collected.
    /// </summary>
    public class CollectCurrencyBonusSignal : HSignal<int>
    {
    }

    /// <summary>
    /// Raised with whether the currency bonus can be collected.
    /// </summary>
    public class OnCurrencyBonusStatusSignal : HSignal<bool>
    {
    }
}
