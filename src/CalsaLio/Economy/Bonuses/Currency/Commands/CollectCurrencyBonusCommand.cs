using CalsaLio.Strange;

namespace CalsaLio.Economy.Bonuses.Currency.Commands
{
    /// <summary>
    /// Adds the collected currency bonus to the balance.
    /// </summary>
    public class CollectCurrencyBonusCommand : HCommand
    {
        [Inject] private int amount;
        [Inject] private IEconomyModel economy;

        public override void Execute()
        {
            economy.SoftCurrency += amount;
        }
    }
}
