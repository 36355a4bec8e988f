/*
 * Strategy that applies the data of a bonus to the economy model when the bonus is collected.
 */
using CalsaLio.Economy.Bonuses.RetentionBonus.Data;

namespace CalsaLio.Economy.Bonuses.RetentionBonus.Strategies {
    public interface ICollectBonus
    {
        void Collect(IBonusData bonusData, IEconomyModel economy);
    }
}
