/*
 * A click on the bottom menu's quit button creates a new quit window through the window factory
 * and shows it at once.
 */
using CalsaLio.Quit;
using CalsaLio.Strange;
using CalsaLio.Windows.Factory;

namespace CalsaLio.GameplayUI.BottomMenu
{
    public class QuitButtonMediator : HButtonMediator<QuitButton>
    {
        [Inject] private WindowFactory windowFactory { get; set; }

        protected override void OnClick()
        {
            windowFactory.CreateWindow<QuitWindow>().Show();
        }
    }
}
