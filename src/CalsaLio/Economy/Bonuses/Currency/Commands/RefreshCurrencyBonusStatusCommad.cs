using CalsaLio.Strange;

namespace CalsaLio.Economy.Bonuses.Currency.Commands
{
    /// <summary>
    /// Runs at game end, after the games played count is updated.
    /// </summary>
    public class RefreshCurrencyBonusStatusCommad : HCommand
    {
        [Inject] private ICurrencyBonusModel currencyBonus;

        public override void Execute()
        {
            currencyBonus.RefreshStatus();
        }
    }
}
