using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.Economy.Customization
{
    /// <summary>
    /// One category of the customization window: its title and a button per item, in config order.
    /// </summary>
    public class CustomizationCategoryView : MonoBehaviour
    {
        [SerializeField] private Text titleText;
        [SerializeField] private CustomizationItemButton itemButtonPrefab;
        [SerializeField] private Transform itemsContainer;

        public CustomizationCategoryData Data { get; private set; }

        /// <summary>
        /// The container must be empty: a button finds its item by its sibling index.
        /// </summary>
        public void Construct(CustomizationCategoryData data)
        {
            Data = data;
            titleText.text = data.id;
            foreach (var item in data.items)
            {
                Instantiate(itemButtonPrefab, itemsContainer);
            }
        }
    }
}
