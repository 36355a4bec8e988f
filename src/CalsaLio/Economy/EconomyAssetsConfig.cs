/*
 * Config asset that holds the soft currency sprites and a list pairing customization IDs with
 * icons. AddItemIcon is the only code here that changes that list.
 */
using System.Collections.Generic;
using CalsaLio.API;
using CalsaLio.Config;
using UnityEngine;

namespace CalsaLio.Economy
{
    [CreateAssetMenu(fileName = "EconomyAssetsConfig", menuName = "CalsaLio/Economy/EconomyAssetsConfig")]
    public class EconomyAssetsConfig : AbstractConfig
    {
        public Sprite softCurrencyIcon;

        public Sprite softCurrencyHighResIcon;

        public List<CustomizationItemAssetsData> itemsIcons;

        /// <summary>
        /// Appends without looking for an entry with the same ID, so two calls for one item leave
        /// two entries; the sprite defaults to null when omitted.
        /// </summary>
        public void AddItemIcon(string categoryID, string itemID, Sprite sprite = null)
        {
            var itemAsset = new CustomizationItemAssetsData {id = new CustomizationID(categoryID, itemID), icon = sprite};

            itemsIcons.Add(itemAsset);
        }
    }

    [System.Serializable]
    public class CustomizationItemAssetsData
    {
        public CustomizationID id;

        public Sprite icon;
    }
}
