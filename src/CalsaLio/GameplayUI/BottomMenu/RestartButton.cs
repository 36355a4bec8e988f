/*
 * Restart entry of the bottom menu, using BottomMenuButton's animations unchanged.
 */
namespace CalsaLio.GameplayUI.BottomMenu
{
    public class RestartButton : BottomMenuButton
    {
    }
}
