/*
 * Holds the soft currency balance, the owned customization items and the active item of each
 * category in persistent prefs. Item definitions and icons come from configs fetched anew on each
 * access. Ownership is one newline-separated list of category/item keys, while each category's
 * active item has a key of its own. A category's default item counts as owned only once Init has
 * run. The balance setter and UnlockCustomizationItem each raise their signal.
 */
using System.Linq;
using CalsaLio.API;
using CalsaLio.Config;
using CalsaLio.Economy.API;
using CalsaLio.Economy.Currency;
using CalsaLio.Economy.Customization;
using CalsaLio.Utils.PlayerPrefs;
using JetBrains.Annotations;
using UnityEngine;

namespace CalsaLio.Economy
{
    /// <summary>
    /// Soft currency and customization items kept in PlayerPrefs; the items come from EconomyConfig
    /// and their icons from EconomyAssetsConfig.
    /// </summary>
    [UsedImplicitly]
    public class EconomyModel : IEconomyModel
    {
        private const string KEY_BASE = "CalsaLio.Economy.";

        [Inject]
        private IConfigService config;

        [Inject]
        public OnSoftCurrencySignal OnSoftCurrency { get; private set; }
        [Inject]
        public OnCustomizationUnlockedSignal OnCustomizationUnlocked { get; private set; }
        [Inject]
        public OnCustomizationActivatedSignal OnCustomizationActivated { get; private set; }
        [Inject]
        public OnCustomizationUnlockFailedSignal OnCustomizationUnlockFailed { get; private set; }

        private readonly IntPP softCurrency = new IntPP(KEY_BASE + "SoftCurrency", 0);
        /// <summary>
        /// Keys are joined by newlines, so item and category ids must not contain one.
        /// </summary>
        private readonly StringArrayPP unlockedItems = new StringArrayPP(KEY_BASE + "UnlockedItems", '\n');

        /// <summary>
        /// These are read through the config service on every access rather than cached.
        /// </summary>
        private EconomyConfig EconomyConfig => config.GetConfig<EconomyConfig>();
        private EconomyAssetsConfig AssetsConfig => config.GetConfig<EconomyAssetsConfig>();

        public int SoftCurrency
        {
            get => softCurrency;
            set
            {
                // The old value is read before writing to give the delta; setting 50 to 80
                // dispatches amount 80, delta 30. The signal also fires for an unchanged value,
                // with delta 0.
                int old = softCurrency;
                softCurrency.Value = value;
                OnSoftCurrency.Dispatch(new SoftCurrencyUpdateData {amount = value, delta = value - old});
            }
        }

        public Sprite SoftCurrencyIcon => AssetsConfig.softCurrencyIcon;
        public Sprite SoftCurrencyHighResIcon => AssetsConfig.softCurrencyHighResIcon;

        /// <summary>
        /// The default item of every category is owned without raising the unlock signal.
        /// </summary>
        public void Init()
        {
            Debug.Log("[Economy] Initializing...");
            foreach (var category in EconomyConfig.itemCategories)
            {
                // defaultItemIndex must lie within items; a category with no items makes this
                // indexing throw.
                var id = new CustomizationID(category.id, category.items[category.defaultItemIndex].id);
                // This check keeps repeated Init calls from adding the same key twice.
                if (!IsCustomizationItemUnlocked(id))
                {
                    unlockedItems.Add(ToKey(id));
                }
            }
        }

        public bool HasCustomizationItems()
        {
            var economyConfig = EconomyConfig;
            // The null check lets this be asked when no EconomyConfig is loaded; it is true if any
            // category has at least one item.
            return economyConfig != null && economyConfig.itemCategories.Any(c => c.items.Count > 0);
        }

        public void SetActiveCustomizationItem(CustomizationID id)
        {
            // The active item is stored whether or not it is owned; the item mediator checks
            // ownership before calling this.
            HPlayerPrefs.SetString(KEY_BASE + "Active." + id.categoryID, id.itemID);
            OnCustomizationActivated.Dispatch(id);
        }

        /// <summary>
        /// The category's default item until another one is set active.
        /// </summary>
        public string GetActiveCustomizationItemID(string category)
        {
            var data = EconomyConfig.itemCategories.FirstOrDefault(c => c.id == category);
            // An unknown category has no default, so the stored value or null is returned.
            var defaultItem = data != null ? data.items[data.defaultItemIndex].id : null;
            return HPlayerPrefs.GetString(KEY_BASE + "Active." + category, defaultItem);
        }

        public void UnlockCustomizationItem(CustomizationID id)
        {
            unlockedItems.Add(ToKey(id));
            OnCustomizationUnlocked.Dispatch(id);
        }

        public bool IsCustomizationItemUnlocked(CustomizationID id)
        {
            var unlocked = unlockedItems.Value;
            // Contains compares whole keys, so hats/cap does not match hats/caps.
            return unlocked != null && unlocked.Contains(ToKey(id));
        }

        public CustomizationItemData GetCustomizationItem(CustomizationID id)
        {
            return EconomyConfig.GetItemData(id);
        }

        public Sprite GetCustomizationIcon(CustomizationID id)
        {
            // Icons are matched by CustomizationID equality; an item with no icon entry gets null.
            var asset = AssetsConfig.itemsIcons.FirstOrDefault(i => i.id.Equals(id));
            return asset != null ? asset.icon : null;
        }

        private static string ToKey(CustomizationID id)
        {
            // For example, category hats and item cap give the key hats/cap.
            return id.categoryID + "/" + id.itemID;
        }
    }
}
