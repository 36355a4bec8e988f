using CalsaLio.API;
using CalsaLio.Economy.Bonuses.Api;
using CalsaLio.LetterCollection.API;
using JetBrains.Annotations;

namespace CalsaLio.Economy.Bonuses
{
    /// <summary>
    /// Whether the retention bonus or the letter quest offers an item.
    /// </summary>
    [UsedImplicitly]
    public class BonusesModel : IBonusesModel
    {
        [Inject] private IRetentionBonusModel retentionBonus;
        [Inject] private ILettersBonusModel lettersBonus;

        public bool IsItemInBonuses(CustomizationID id)
        {
            return retentionBonus.IsItemInBonus(id) || lettersBonus.IsItemInBonus(id);
        }
    }
}
