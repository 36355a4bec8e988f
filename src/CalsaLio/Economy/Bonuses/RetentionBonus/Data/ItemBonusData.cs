using System;
using System.Collections.Generic;
using System.Linq;
using CalsaLio.API;
using CalsaLio.Economy.Bonuses.RetentionBonus.Strategies;
using UnityEngine;

namespace CalsaLio.Economy.Bonuses.RetentionBonus.Data
{
    /// <summary>
    /// A bonus that unlocks one customization item.
    /// </summary>
    [Serializable]
    public class ItemBonusData : IBonusData
    {
        public CustomizationID customizationID;

        [SerializeField] private int secondsToClaim;

        public string ID => customizationID.ToString();
        public int SecondsToClaim => secondsToClaim;
        public int Amount => 1;
        public ICollectBonus CollectingStrategy => new CollectItemBonus();

        public Sprite GetIcon(IEconomyModel economy)
        {
            return economy.GetCustomizationIcon(customizationID);
        }

        /// <summary>
        /// The first item bonus whose item is not yet owned, else the soft currency bonus.
        /// </summary>
        public static IBonusData Pick(IEnumerable<ItemBonusData> items, SoftCurrencyBonusData softCurrency, IEconomyModel economy)
        {
            return (IBonusData) items.FirstOrDefault(b => !economy.IsCustomizationItemUnlocked(b.customizationID)) ?? softCurrency;
        }
    }
}
