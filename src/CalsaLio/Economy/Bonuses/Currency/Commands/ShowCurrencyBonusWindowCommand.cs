using CalsaLio.Strange;
using CalsaLio.Windows.Factory;

namespace CalsaLio.Economy.Bonuses.Currency.Commands
{
    /// <summary>
    /// Opens the reward window with the collected amount of soft currency.
    /// </summary>
    public class ShowCurrencyBonusWindowCommand : HCommand
    {
        [Inject] private int amount;
        [Inject] private IEconomyModel economy;
        [Inject] private WindowFactory windowFactory;

        public override void Execute()
        {
            var window = windowFactory.CreateWindow<BonusWindow>();
            window.Instance?.SetReward(economy.SoftCurrencyHighResIcon, amount);
            window.Show();
        }
    }
}
