/*
 * Remove-ads entry of the bottom menu; all showing, hiding and anchor handling comes from
 * BottomMenuButton.
 */
namespace CalsaLio.GameplayUI.BottomMenu
{
    public class RemoveAdsBottomButton : BottomMenuButton
    {
    }
}
