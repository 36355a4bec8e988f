using CalsaLio.Strange;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.Economy.Bonuses.RetentionBonus
{
    /// <summary>
    /// The retention bonus in the customization window: its icon, and the time left until it can
    /// be collected.
    /// </summary>
    public class RetentionBonusButton : HButton
    {
        [SerializeField] private Image iconImage;
        [SerializeField] private Text timerText;

        public void SetIcon(Sprite sprite)
        {
            iconImage.sprite = sprite;
        }

        public void SetSecondsLeft(int seconds)
        {
            timerText.text = RetentionBonusTimerView.Format(seconds);
            MyButton.interactable = seconds == 0;
        }
    }
}
