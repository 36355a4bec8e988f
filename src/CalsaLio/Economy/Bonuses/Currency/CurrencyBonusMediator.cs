/*
 * Keeps the currency bonus button in step with the model: shown with the amount while the bonus is
 * available, hidden otherwise, and a click collects it.
 */
using CalsaLio.Strange;

namespace CalsaLio.Economy.Bonuses.Currency
{
    public class CurrencyBonusMediator : HButtonMediator<CurrencyBonusButton>
    {
        [Inject] private ICurrencyBonusModel currencyBonus;

        public override void OnRegister()
        {
            base.OnRegister();
            currencyBonus.OnStatusChanged.AddListener(OnStatusChanged);
            // Applies the current status at once, since the listener only hears later changes;
            // AmountToCollect is above zero only while available.
            OnStatusChanged(currencyBonus.AmountToCollect > 0);
        }

        public override void OnRemove()
        {
            base.OnRemove();
            // Removing the listener stops the model from calling into a removed view.
            currencyBonus.OnStatusChanged.RemoveListener(OnStatusChanged);
        }

        private void OnStatusChanged(bool isAvailable)
        {
            if (isAvailable)
            {
                View.ShowAmount(currencyBonus.AmountToCollect);
            }
            else
            {
                View.gameObject.SetActive(false);
            }
        }

        protected override void OnClick()
        {
            currencyBonus.Collect();
        }
    }
}
