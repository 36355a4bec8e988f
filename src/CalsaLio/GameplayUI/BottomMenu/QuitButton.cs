namespace CalsaLio.GameplayUI.BottomMenu
{
    /// <summary>
    /// Bottom menu button that opens the quit window. Its behaviour lives in the mediator.
    /// </summary>
    public class QuitButton : BottomMenuButton
    {
    }
}
