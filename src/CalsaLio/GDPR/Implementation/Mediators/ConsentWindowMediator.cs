/*
 * Handles the window shown after declining the terms. OK or the back button reopens the terms
 * window and closes this one, so the flow loops back to the terms.
 */
using CalsaLio.GDPR.API.Windows;
using CalsaLio.Strange;
using CalsaLio.Windows.Factory;

namespace CalsaLio.GDPR.Implementation.Mediators
{
    public class ConsentWindowMediator : GDPRWindowMediator<ConsentWindow>
    {
        [Inject]
        private WindowFactory windowFactory;
        
        private void Start()
        {
            View.OnBackButtonPress += Hide;
            View.AddButton("OK", Hide);
        }

        private void Hide()
        {
            windowFactory.CreateWindow<TermsUpdateWindow>().Show();
            
            HideWindow();
        }
    }
}
