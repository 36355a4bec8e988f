using CalsaLio.Strange;

namespace CalsaLio.Economy.Bonuses.Currency.Commands
{
    /// <summary>
    /// Binds the currency bonus button of the windows.
    /// </summary>
    public class BindCurrencyBonusWindowCommand : HBindCommand
    {
        public override void Execute()
        {
            mediationBinder.BindView<CurrencyBonusButton>().ToMediator<CurrencyBonusMediator>();
        }
    }
}
