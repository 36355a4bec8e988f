using CalsaLio.GameplayUI.BottomMenu;

namespace CalsaLio.GameplayUI.Rater.API
{
    /// <summary>
    /// Bottom menu button that opens the store rating page. Its behaviour lives in the mediator.
    /// </summary>
    public class RaterButton : BottomMenuButton
    {
    }
}
