/*
 * Binds the letters window, its speed-up, claim and free-letter buttons, the widget and the
 * currency bonus button to their mediators.
 */
using CalsaLio.Economy.Bonuses.Currency;
using CalsaLio.LetterCollection.Implementation.View;
using CalsaLio.LetterCollection.Implementation.View.Buttons;
using CalsaLio.Strange;

namespace CalsaLio.LetterCollection.ContextBinding
{
    public class BindLettersWindowCommand : HBindCommand
    {
        public override void Execute()
        {
            mediationBinder.BindView<LettersWindow>().ToMediator<LettersWindowMediator>();

            mediationBinder.BindView<SpeedItUpButton>().ToMediator<SpeedItUpButtonMediator>();
            mediationBinder.BindView<ClaimRewardButton>().ToMediator<ClaimRewardButtonMediator>();
            mediationBinder.BindView<FreeLetterButton>().ToMediator<FreeLetterButtonMediator>();

            // BindLettersUICommand binds the same widget to a gameplay mediator, so its behaviour
            // depends on which binder's context created it.
            mediationBinder.BindView<LettersWidget>().ToMediator<LettersWidgetUIMediator>();

            mediationBinder.BindView<CurrencyBonusButton>().ToMediator<CurrencyBonusMediator>();
        }
    }
}
