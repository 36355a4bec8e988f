/*
 * Runs at context launch and decides the first consent step. It opens the terms window if no terms
 * consent is stored, otherwise the ads window if no ads choice is stored. If both are stored, it
 * goes straight to the core scene.
 */
using CalsaLio.GDPR.API;
using CalsaLio.GDPR.API.Windows;
using CalsaLio.Strange;
using CalsaLio.Windows.Factory;

namespace CalsaLio.GDPR.Implementation
{
    public class LaunchCommand : HCommand
    {
        [Inject] 
        private WindowFactory windowFactory;

        public override void Execute()
        {
            if (!TryShowGDPR())
            {
                GDPRSceneSwitch.LoadCoreScene();
            }
        }

        /// <summary>
        /// Returns true when a window was opened; the scene switch is then left to the window flow.
        /// </summary>
        private bool TryShowGDPR()
        {
            if (!PlayerConsents.HasGDPRConsent())
            {
                windowFactory.CreateWindow<TermsUpdateWindow>().Show();
                return true;
            }

            if (!PlayerConsents.HasAdsConsent())
            {
                windowFactory.CreateWindow<AdsPolicyWindow>().Show();

                return true;
            }

            return false;
        }
    }
}
