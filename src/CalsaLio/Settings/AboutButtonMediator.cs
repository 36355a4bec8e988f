/*
 * Creates and shows a new About window through the window factory each time the button is clicked.
 */
using CalsaLio.Settings.About;
using CalsaLio.Strange;
using CalsaLio.Windows.Factory;

namespace CalsaLio.Settings
{
    public class AboutButtonMediator : HButtonMediator<AboutButton>
    {
        [Inject]
        private WindowFactory windowFactory;

        protected override void OnClick()
        {
            windowFactory.CreateWindow<AboutWindow>().Show();
        }
    }
}
