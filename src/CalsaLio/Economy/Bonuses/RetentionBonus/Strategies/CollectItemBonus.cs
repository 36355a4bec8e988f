using CalsaLio.Economy.Bonuses.RetentionBonus.Data;

namespace CalsaLio.Economy.Bonuses.RetentionBonus.Strategies
{
    /// <summary>
    /// Unlocks the bonus item and makes it the active one.
    /// </summary>
    public class CollectItemBonus : ICollectBonus
    {
        public void Collect(IBonusData bonusData, IEconomyModel economy)
        {
            var id = ((ItemBonusData) bonusData).customizationID;
            economy.UnlockCustomizationItem(id);
            economy.SetActiveCustomizationItem(id);
        }
    }
}
