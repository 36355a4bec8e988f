/*
 * Displays the soft currency: one UI image takes the sprite and one text takes the balance, both
 * set from outside by its mediator.
 */
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.Economy.Currency
{
    /// <summary>
    /// The soft currency icon and balance.
    /// </summary>
    public class SoftCurrencyIcon : View
    {
        [SerializeField] private Image iconImage;
        [SerializeField] private Text amountText;

        public void SetIcon(Sprite sprite)
        {
            iconImage.sprite = sprite;
        }

        public void SetAmount(int amount)
        {
            // The balance is shown as the integer's plain ToString, with no grouping or
            // abbreviation.
            amountText.text = amount.ToString();
        }
    }
}
