using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.Continue
{
    /// <summary>
    /// The "no thanks" button of the continue offer.
    /// </summary>
    public class SkipContinueButton : HButton
    {
    }
}
