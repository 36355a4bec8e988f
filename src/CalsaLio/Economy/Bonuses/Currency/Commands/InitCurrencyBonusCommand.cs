/*
 * Initializes the currency bonus model, which computes whether the bonus is available and
 * dispatches that status.
 */
using CalsaLio.Strange;

namespace CalsaLio.Economy.Bonuses.Currency.Commands
{
    public class InitCurrencyBonusCommand : HCommand
    {
        [Inject] private ICurrencyBonusModel currencyBonus;

        public override void Execute()
        {
            currencyBonus.Init();
        }
    }
}
