using System;
using System.Collections.Generic;

namespace CalsaLio.Economy.Customization
{
    /// <summary>
    /// A category of customization items; the item at defaultItemIndex is owned from the start.
    /// </summary>
    [Serializable]
    public class CustomizationCategoryData
    {
        public string id;

        public int defaultItemIndex;

        public List<CustomizationItemData> items;
    }

    /// <summary>
    /// One customization item and its price in soft currency.
    /// </summary>
    [Serializable]
    public class CustomizationItemData
    {
        public string id;

        public int price;
    }
}
