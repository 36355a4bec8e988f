using CalsaLio.API;
using CalsaLio.Economy.BlockedItems.Api;
using CalsaLio.Economy.Bonuses.Api;
using JetBrains.Annotations;

namespace CalsaLio.Economy.BlockedItems
{
    /// <summary>
    /// An item a bonus gives cannot be bought.
    /// </summary>
    [UsedImplicitly]
    public class BlockedItemsModel : IBlockedItemsModel
    {
        [Inject] private IBonusesModel bonuses;

        public bool IsItemBlocked(CustomizationID id)
        {
            return bonuses.IsItemInBonuses(id);
        }
    }
}
