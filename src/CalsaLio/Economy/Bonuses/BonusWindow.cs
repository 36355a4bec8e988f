using CalsaLio.Windows;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.Economy.Bonuses
{
    /// <summary>
    /// Shows a reward just received: its icon and amount.
    /// </summary>
    public class BonusWindow : Window
    {
        [SerializeField] private Image rewardImage;
        [SerializeField] private Text amountText;

        public void SetReward(Sprite icon, int amount)
        {
            rewardImage.sprite = icon;
            amountText.text = "+" + amount;
        }
    }
}
