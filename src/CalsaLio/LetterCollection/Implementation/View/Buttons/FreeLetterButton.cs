using CalsaLio.Strange;

namespace CalsaLio.LetterCollection.Implementation.View.Buttons {
    /// <summary>
    /// Shows a rewarded ad that gives the next letter of the word.
    /// </summary>
    public class FreeLetterButton : HButton {
    }
}
