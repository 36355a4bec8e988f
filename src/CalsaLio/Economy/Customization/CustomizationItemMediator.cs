/*
 * Binds one customization button to the economy model. It sets the item's icon once, then
 * refreshes the lock, price, active frame and clickability whenever any item is unlocked or
 * activated. A click buys the item if it is not owned, then makes it the category's active item.
 * Buying lowers the balance through the SoftCurrency setter, which also raises the balance signal.
 */
using CalsaLio.API;
using CalsaLio.Economy.BlockedItems.Api;
using CalsaLio.Strange;

namespace CalsaLio.Economy.Customization
{
    /// <summary>
    /// A click activates an owned item, or buys a locked one with soft currency and activates it.
    /// Items only a bonus gives cannot be bought.
    /// </summary>
    public class CustomizationItemMediator : HButtonMediator<CustomizationItemButton>
    {
        [Inject] private IEconomyModel economy;
        [Inject] private IBlockedItemsModel blockedItems;

        public override void OnRegister()
        {
            base.OnRegister();
            // These fire for any item, not just this one, because activating another item in the
            // category must clear this button's frame.
            economy.OnCustomizationUnlocked.AddListener(OnItemChanged);
            economy.OnCustomizationActivated.AddListener(OnItemChanged);
            View.SetIcon(economy.GetCustomizationIcon(View.ID));
            Refresh();
        }

        public override void OnRemove()
        {
            base.OnRemove();
            economy.OnCustomizationUnlocked.RemoveListener(OnItemChanged);
            economy.OnCustomizationActivated.RemoveListener(OnItemChanged);
        }

        protected override void OnClick()
        {
            var id = View.ID;
            if (!economy.IsCustomizationItemUnlocked(id))
            {
                int price = economy.GetCustomizationItem(id).price;
                // A purchase the player cannot afford only dispatches the unlock-failed signal,
                // leaving the balance, ownership and active item unchanged.
                if (economy.SoftCurrency < price)
                {
                    economy.OnCustomizationUnlockFailed.Dispatch(id);
                    return;
                }

                // For example, with a balance of 120 and a price of 100, the setter stores 20 and
                // dispatches amount 20, delta -100; with a balance of 80 the check above returns
                // instead.
                economy.SoftCurrency -= price;
                economy.UnlockCustomizationItem(id);
            }

            economy.SetActiveCustomizationItem(id);
        }

        private void OnItemChanged(CustomizationID id)
        {
            Refresh();
        }

        private void Refresh()
        {
            var id = View.ID;
            bool isUnlocked = economy.IsCustomizationItemUnlocked(id);
            View.SetState(isUnlocked, economy.GetActiveCustomizationItemID(id.categoryID) == id.itemID,
                economy.GetCustomizationItem(id).price);
            // Blocking only applies while the item is locked, so a bonus-given item stays
            // clickable once owned.
            if (!isUnlocked && blockedItems.IsItemBlocked(id))
            {
                View.DisableButton();
            }
            else
            {
                View.EnableButton();
            }
        }
    }
}
