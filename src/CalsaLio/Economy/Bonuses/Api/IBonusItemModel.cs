/*
 * Common contract for a single bonus: Init, read its IBonusData, collect it, and check whether it
 * contains an item.
 */
using CalsaLio.API;
using CalsaLio.Economy.Bonuses.RetentionBonus.Data;

namespace CalsaLio.Economy.Bonuses.Api {
    public interface IBonusItemModel
    {
        void Init();

        IBonusData GetBonusData();

        void CollectItem();

        bool IsItemInBonus(CustomizationID id);
    }
}
