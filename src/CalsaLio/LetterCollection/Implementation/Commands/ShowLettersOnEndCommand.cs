/*
 * At game end, opens the letters window, but only when the quest is enabled and a word claim is
 * available.
 */
using CalsaLio.LetterCollection.API;
using CalsaLio.LetterCollection.Implementation.View;
using CalsaLio.Strange;
using CalsaLio.Windows.Factory;
using strange.extensions.injector.api;

namespace CalsaLio.LetterCollection.Implementation.Commands
{
    public class ShowLettersOnEndCommand : HCommand
    {
        [Inject]
        private ILetterQuestModel lettersModel;
        [Inject]
        private WindowFactory windowFactory;

        public override void Execute()
        {
            // IsEnabled is checked first, so WordData is not read while the quest is off.
            if (lettersModel.IsEnabled && lettersModel.WordData.IsClaimAvailable)
            {
                WindowFactoryData<LettersWindow> windowData = windowFactory.CreateWindow<LettersWindow>();
                windowData.Show(0f);
            }
        }
    }
}
