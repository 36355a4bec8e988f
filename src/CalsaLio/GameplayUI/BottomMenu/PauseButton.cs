namespace CalsaLio.GameplayUI.BottomMenu
{
    /// <summary>
    /// Bottom menu button that pauses the game. Its behaviour lives in the mediator.
    /// </summary>
    public class PauseButton : BottomMenuButton
    {
    }
}
