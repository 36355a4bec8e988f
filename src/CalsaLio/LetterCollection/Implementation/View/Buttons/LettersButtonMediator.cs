/*
 * Decides once, in Unity's Start, whether the HUD button is shown, from the quest's IsEnabled
 * flag. A click creates and shows the letters window and then dispatches the click signal.
 */
using CalsaLio.LetterCollection.API;
using CalsaLio.LetterCollection.API.Signals.UI;
using CalsaLio.Strange;
using CalsaLio.Windows.Factory;

namespace CalsaLio.LetterCollection.Implementation.View.Buttons {
    /// <summary>
    /// Shown while the letter quest is enabled; a click opens the letters window.
    /// </summary>
    public class LettersButtonMediator : HButtonMediator<LettersButton> {
        [Inject] private ILetterQuestModel lettersModel;
        [Inject] private WindowFactory windowFactory;
        [Inject] private OnLettersButtonClickSignal onLettersButtonClick;

        /// <summary>
        /// With LetterQuestModel, IsEnabled reads the config loaded in its Init, so that Init must
        /// have run before this Start.
        /// </summary>
        private void Start() {
            if (lettersModel.IsEnabled) {
                Show();
            }
            else {
                View.Hide(false);
            }
        }

        protected override void OnClick() {
            windowFactory.CreateWindow<LettersWindow>().Show();
            onLettersButtonClick.Dispatch();
        }
    }
}
