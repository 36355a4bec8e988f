/*
 * Drives the ads policy window, the last consent step. Accepting or declining personalised ads
 * stores the choice, closes the window and goes on to the core scene; back counts as declining.
 */
using CalsaLio.GDPR.API;
using CalsaLio.GDPR.API.Windows;

namespace CalsaLio.GDPR.Implementation.Mediators
{
    public class AdsPolicyWindowMediator : GDPRWindowMediator<AdsPolicyWindow>
    {
        private void Start()
        {
            View.OnBackButtonPress += OnAdsDecline;
            View.AddButton("Disagree", OnAdsDecline);
            View.AddButton("Agree", OnAdsAccept);
        }

        private void OnAdsAccept()
        {
            OnAdsConsentUpdate(true);
        }

        private void OnAdsDecline()
        {
            OnAdsConsentUpdate(false);
        }

        private void OnAdsConsentUpdate(bool consent)
        {
            PlayerConsents.SetAdsConsent(consent);
            HideWindow();
            GDPRSceneSwitch.LoadCoreScene();
        }
    }
}
