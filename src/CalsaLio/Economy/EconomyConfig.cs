/*
 * Config asset that lists customization categories, each with its own items, plus a flag for
 * hiding soft currency. GetItemData resolves a CustomizationID in two steps: first the category,
 * then the item inside it. AddEmptyCategory appends a blank category.
 */
using System.Collections.Generic;
using System.Linq;
using CalsaLio.API;
using CalsaLio.Config;
using CalsaLio.Economy.Customization;
using UnityEngine;

namespace CalsaLio.Economy
{
    [CreateAssetMenu(fileName = "EconomyConfig", menuName = "CalsaLio/Economy/EconomyConfig")]
    public class EconomyConfig : AbstractConfig
    {
        public List<CustomizationCategoryData> itemCategories = new List<CustomizationCategoryData>();

        public bool shouldHideSoftCurrency;

        public CustomizationItemData GetItemData(CustomizationID identifier)
        {
            // Takes the first match, so if two categories share an id only the earlier one is
            // searched. A missing category returns null before any items are read, and an unknown
            // item inside a known category also yields null.
            var category = itemCategories.FirstOrDefault(q => q.id == identifier.categoryID);

            if (category == null)
            {
                return null;
            }

            return category.items.FirstOrDefault(q => q.id == identifier.itemID);
        }

        public void AddEmptyCategory()
        {
            itemCategories.Add(new CustomizationCategoryData
            {
                defaultItemIndex = 0,
                id = "New Category",
                items = new List<CustomizationItemData>()
            });
        }
    }
}
