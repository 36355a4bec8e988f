using CalsaLio.Strange;
using CalsaLio.Utils.Extensions;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace CalsaLio.Economy.Bonuses.Currency
{
    /// <summary>
    /// Collects the currency bonus; shown with its amount only while it is available.
    /// </summary>
    public class CurrencyBonusButton : HButton
    {
        [SerializeField] private Text amountText;

        public event UnityAction OnCurrencyShow;

        public void ShowAmount(int amount)
        {
            amountText.text = "+" + amount;
            gameObject.SetActive(true);
            OnCurrencyShow.Dispatch();
        }
    }
}
