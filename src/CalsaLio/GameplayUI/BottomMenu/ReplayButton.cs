/*
 * Replay entry of the bottom menu, using BottomMenuButton's animations unchanged.
 */
namespace CalsaLio.GameplayUI.BottomMenu
{
    public class ReplayButton : BottomMenuButton
    {
    }
}
