/*
 * Gameplay-side view bindings. The letters widget gets its gameplay mediator, and the letters
 * button gets its own mediator plus the shared button-sound mediator.
 */
using CalsaLio.LetterCollection.Implementation.View;
using CalsaLio.LetterCollection.Implementation.View.Buttons;
using CalsaLio.Strange;
using CalsaLio.Strange.Audio;

namespace CalsaLio.LetterCollection.ContextBinding
{
    public class BindLettersUICommand : HBindCommand
    {
        public override void Execute()
        {
            mediationBinder.BindView<LettersWidget>().ToMediator<LettersWidgetGamePlayMediator>();
            mediationBinder.BindView<LettersButton>()
                .ToMediator<LettersButtonMediator>()
                .ToMediator<HButtonSoundMediator>();
        }
    }
}
