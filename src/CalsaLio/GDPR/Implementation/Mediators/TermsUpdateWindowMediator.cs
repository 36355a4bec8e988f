/*
 * Drives the terms window. Agreeing stores terms consent and opens the ads policy window, while
 * disagreeing or pressing back opens the consent window. In every case this window is then closed.
 */
using CalsaLio.GDPR.API;
using CalsaLio.GDPR.API.Windows;
using CalsaLio.Strange;
using CalsaLio.Windows.Factory;

namespace CalsaLio.GDPR.Implementation.Mediators
{
    public class TermsUpdateWindowMediator : GDPRWindowMediator<TermsUpdateWindow>
    {
        [Inject] 
        private WindowFactory windowFactory;
        
        private void Start()
        {
            // Back and Disagree share one handler, so both lead to the consent window.
            View.OnBackButtonPress += OnPolicyDecline;
            View.AddButton("Disagree", OnPolicyDecline);
            View.AddButton("Agree", OnPolicyAccept);
        }

        private void OnTermsConsentUpdate(bool updateState)
        {
            if (updateState)
            {
                windowFactory.CreateWindow<AdsPolicyWindow>().Show();
            }
            else
            {
                windowFactory.CreateWindow<ConsentWindow>().Show();
            }
        }

        private void OnPolicyAccept()
        {
            // Consent is saved before the next window opens, so a restart at the ads step goes
            // past the terms straight to the ads window.
            PlayerConsents.SetGDPRConsent();
            OnTermsConsentUpdate(true);
            
            HideWindow();
        }

        private void OnPolicyDecline()
        {
            OnTermsConsentUpdate(false);
            
            HideWindow();
        }
    }
}
