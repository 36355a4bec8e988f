/*
 * Registers mediators for the settings window views. Most buttons and toggles get an action
 * mediator plus a sound mediator. The contact and GDPR buttons get only the sound mediator, the
 * clear-data buttons get only their action mediators, and the terms-update window gets a
 * settings-specific mediator. The ads-consent toggle binding sits in its own method, which runs
 * last.
 */
using CalsaLio.GDPR.API;
using CalsaLio.GDPR.API.Windows;
using CalsaLio.Settings.ClearData;
using CalsaLio.Strange;
using CalsaLio.Strange.Audio;

namespace CalsaLio.Settings
{
    public class BindSettingsWindowCommand : HBindCommand
    {
        public override void Execute()
        {
            mediationBinder.BindView<TermsUpdateWindow>().ToMediator<SettingsTermsUpdateWindowMediator>();
            mediationBinder.BindView<SfxToggle>()
                .ToMediator<SfxToggleMediator>()
                .ToMediator<HToggleSoundMediator>();
            mediationBinder.BindView<MusicToggle>()
                .ToMediator<MusicToggleMediator>()
                .ToMediator<HToggleSoundMediator>();
            mediationBinder.BindView<AboutButton>()
                .ToMediator<AboutButtonMediator>()
                .ToMediator<HButtonSoundMediator>();
            mediationBinder.BindView<PrivacyPolicyButton>()
                .ToMediator<PrivacyPolicyButtonMediator>()
                .ToMediator<HButtonSoundMediator>();
            // Only the sound mediator is attached to these two buttons, so the binder adds no
            // click action for them.
            mediationBinder.BindView<ContactButton>()
                .ToMediator<HButtonSoundMediator>();
            mediationBinder.BindView<GDPRButton>()
                .ToMediator<HButtonSoundMediator>();
            // Unlike the other settings buttons, the two clear-data buttons get no sound mediator.
            mediationBinder.BindView<ClearDataButton>()
                .ToMediator<ClearDataButtonMediator>();
            mediationBinder.BindView<ConfirmClearDataButton>()
                .ToMediator<ConfirmClearDataButtonMediator>();
            BindAdsToggle();
        }

        private void BindAdsToggle()
        {
            mediationBinder.BindView<AdsConsentToggle>()
                           .ToMediator<AdsConsentToggleMediator>()
                           .ToMediator<HToggleSoundMediator>();
        }
    }
}
