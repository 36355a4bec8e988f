/*
 * Keeps a SoftCurrencyIcon in step with the economy model. On register it either hides the view
 * for good when the economy config asks, or subscribes to balance changes and shows the current
 * icon and amount. On remove it unsubscribes.
 */
using CalsaLio.Config;
using CalsaLio.Economy.API;
using CalsaLio.Strange;

namespace CalsaLio.Economy.Currency
{
    /// <summary>
    /// Shows the balance as it changes; hidden when EconomyConfig hides soft currency.
    /// </summary>
    public class SoftCurrencyIconMediator : HMediator<SoftCurrencyIcon>
    {
        [Inject] private IEconomyModel economy;
        [Inject] private IConfigService config;

        public override void OnRegister()
        {
            if (config.GetConfig<EconomyConfig>().shouldHideSoftCurrency)
            {
                View.gameObject.SetActive(false);
                // Returning here skips the subscription and the initial icon and amount, so a
                // hidden icon never updates.
                return;
            }

            economy.OnSoftCurrency.AddListener(OnSoftCurrency);
            View.SetIcon(economy.SoftCurrencyIcon);
            View.SetAmount(economy.SoftCurrency);
        }

        public override void OnRemove()
        {
            economy.OnSoftCurrency.RemoveListener(OnSoftCurrency);
        }

        private void OnSoftCurrency(SoftCurrencyUpdateData data)
        {
            // Only the new amount is shown; the delta in the data is not used.
            View.SetAmount(data.amount);
        }
    }
}
