using CalsaLio.Strange;

namespace CalsaLio.LetterCollection.Implementation.View.Buttons {
    /// <summary>
    /// Claims the reward of a finished word.
    /// </summary>
    public class ClaimRewardButton : HButton {
    }
}
