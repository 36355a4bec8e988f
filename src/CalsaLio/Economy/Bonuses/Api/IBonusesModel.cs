/*
 * Answers whether a customization item belongs to any bonus.
 */
using CalsaLio.API;

namespace CalsaLio.Economy.Bonuses.Api {
    public interface IBonusesModel
    {
        bool IsItemInBonuses(CustomizationID id);
    }
}
