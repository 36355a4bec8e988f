using CalsaLio.Strange;

namespace CalsaLio.LetterCollection.Implementation.View.Buttons {
    /// <summary>
    /// Shows a rewarded ad that cuts the wait for the next word.
    /// </summary>
    public class SpeedItUpButton : HButton {
    }
}
