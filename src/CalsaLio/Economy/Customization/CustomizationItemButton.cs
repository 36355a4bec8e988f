/*
 * One item's button in the customization window. It derives its item identity from its place in
 * the hierarchy, and shows the lock, price and active frame that its mediator passes in.
 */
using CalsaLio.API;
using CalsaLio.Strange;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.Economy.Customization
{
    /// <summary>
    /// An item of a customization category: icon, price while locked, and a frame when active.
    /// </summary>
    public class CustomizationItemButton : HButton
    {
        [SerializeField] private Image iconImage;
        [SerializeField] private Text priceText;
        [SerializeField] private GameObject lockObject;
        [SerializeField] private GameObject activeFrame;

        public CustomizationID ID
        {
            get
            {
                // The nearest CustomizationCategoryView above is looked up on every read, and the
                // sibling index picks the item; for example, the third child maps to items[2].
                var category = GetComponentInParent<CustomizationCategoryView>().Data;
                return new CustomizationID(category.id, category.items[transform.GetSiblingIndex()].id);
            }
        }

        public void SetIcon(Sprite sprite)
        {
            iconImage.sprite = sprite;
        }

        public void SetState(bool isUnlocked, bool isActive, int price)
        {
            lockObject.SetActive(!isUnlocked);
            // The price text is blank for owned items, so only locked items show a cost.
            priceText.text = isUnlocked ? string.Empty : price.ToString();
            activeFrame.SetActive(isActive);
        }
    }
}
