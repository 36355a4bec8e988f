/*
 * A settings click asks the window factory for a settings window and shows it at once.
 */
using CalsaLio.Settings;
using CalsaLio.Strange;
using CalsaLio.Windows.Factory;

namespace CalsaLio.GameplayUI.BottomMenu
{
    public class SettingsButtonMediator : HButtonMediator<SettingsButton>
    {
        [Inject] private WindowFactory windowFactory { get; set; }
        
        protected override void OnClick()
        {
            windowFactory.CreateWindow<SettingsWindow>().Show();
        }
    }
}
