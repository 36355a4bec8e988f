/*
 * Settings entry of the bottom menu, using BottomMenuButton's animations unchanged.
 */
using CalsaLio.GameplayUI.BottomMenu;
using UnityEngine.UI;

namespace CalsaLio.GameplayUI.BottomMenu
{
    public class SettingsButton : BottomMenuButton
    {
    }
}
