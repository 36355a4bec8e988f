/*
 * Answers whether a customization item is blocked.
 */
using CalsaLio.API;

namespace CalsaLio.Economy.BlockedItems.Api {
    public interface IBlockedItemsModel
    {
        bool IsItemBlocked(CustomizationID id);
    }
}
