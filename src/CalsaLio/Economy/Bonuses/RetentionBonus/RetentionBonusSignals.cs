using CalsaLio.Economy.Bonuses.RetentionBonus.Data;
using CalsaLio.Strange;

namespace CalsaLio.Economy.Bonuses.RetentionBonus
{
    /// <summary>
    /// Raised every second with the seconds left until the retention bonus can be collected.
    /// </summary>
    public class RetentionBonusTimerUpdateSignal : HSignal<int>
    {
    }

    /// <summary>
    /// Raised when the retention bonus on offer is chosen again.
    /// </summary>
    public class RetentionBonusChangedSignal : HSignal
    {
    }

    /// <summary>
    /// Raised with the retention bonus just collected.
    /// </summary>
    public class RetentionBonusCollectedSignal : HSignal<IBonusData>
    {
    }
}
