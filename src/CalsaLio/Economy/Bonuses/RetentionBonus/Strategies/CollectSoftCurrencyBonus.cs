using CalsaLio.Economy.Bonuses.RetentionBonus.Data;

namespace CalsaLio.Economy.Bonuses.RetentionBonus.Strategies
{
    /// <summary>
    /// Adds the bonus amount to the soft currency balance.
    /// </summary>
    public class CollectSoftCurrencyBonus : ICollectBonus
    {
        public void Collect(IBonusData bonusData, IEconomyModel economy)
        {
            economy.SoftCurrency += bonusData.Amount;
        }
    }
}
