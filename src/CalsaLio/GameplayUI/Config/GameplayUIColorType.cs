/*
 * Named color slots for gameplay UI elements such as the top bar and the continue panel.
 */
namespace CalsaLio.GameplayUI.Config {
    public enum GameplayUIColorType
    {
        MainColor,
        ResumeButton,
        ContinueBackground,
        ContinueOutline,
        TopBar
    }
}
