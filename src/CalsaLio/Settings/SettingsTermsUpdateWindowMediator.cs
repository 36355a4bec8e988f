/*
 * Closes the terms window from either the back button or an added OK button; Start wires both of
 * them to HideWindow.
 */
using CalsaLio.GDPR.API.Windows;

namespace CalsaLio.Settings
{
    internal class SettingsTermsUpdateWindowMediator : GDPR.Implementation.Mediators.GDPRWindowMediator<TermsUpdateWindow>
    {
        private void Start()
        {
            View.OnBackButtonPress += HideWindow;
            View.AddButton("OK",HideWindow);
        }
    }
}
