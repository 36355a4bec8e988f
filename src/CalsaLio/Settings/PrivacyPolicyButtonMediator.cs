/*
 * Opens the terms update window when the privacy policy button is clicked, creating a new window
 * through the window factory on each click.
 */
using CalsaLio.GDPR.API.Windows;
using CalsaLio.Windows.Factory;

namespace CalsaLio.Settings
{
    /// <summary>
    /// Mediator for <see cref="PrivacyPolicyButton"/>
    /// </summary>
    public class PrivacyPolicyButtonMediator : Strange.HButtonMediator<PrivacyPolicyButton>
    {
        [Inject]
        private WindowFactory windowFactory { get; set; }

        protected override void OnClick()
        {
            windowFactory.CreateWindow<TermsUpdateWindow>().Show(0);
        }
    }
}
