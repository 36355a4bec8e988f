/*
 * Attaches analytics mediators to settings controls, consent and purchase buttons, letter
 * collection buttons, the quit flow, several windows and the challenge views. WindowContext runs
 * this as the last command of its HMapContextBindingsSignal sequence, so the feature bind commands
 * listed before it have already run. Each view type gets its analytics mediator through one of two
 * calls: mediationBinder.BindView, or the GetMediationBinding extension, both followed by
 * ToMediator.
 */
using CalsaLio.Analytics.Mediators;
using CalsaLio.Analytics.Mediators.Challenges;
using CalsaLio.Analytics.Mediators.LetterQuest;
using CalsaLio.Challenges.Implementation.View;
using CalsaLio.Challenges.Implementation.View.Popup;
using CalsaLio.Challenges.Implementation.View.Popup.Complete;
using CalsaLio.Challenges.Implementation.View.Popup.Fail;
using CalsaLio.Challenges.Implementation.View.Popup.Pause;
using CalsaLio.Challenges.Implementation.View.Popup.Start;
using CalsaLio.GDPR.API.Windows;
using CalsaLio.Leaderboards;
using CalsaLio.LetterCollection.Implementation.View;
using CalsaLio.LetterCollection.Implementation.View.Buttons;
using CalsaLio.Purchases.Implementation.RestorePurchases;
using CalsaLio.Quit;
using CalsaLio.Settings;
using CalsaLio.Settings.About;
using CalsaLio.Strange;
using CalsaLio.Utils.Extensions;

namespace CalsaLio.Windows.Commands {
    public class BindWindowsAnalyticsCommand : HBindCommand {
        public override void Execute() {
            // Settings window controls: sound and music toggles, the ads consent toggle, the
            // about, contact and privacy policy buttons, the terms update window and the restore
            // purchases button.
            mediationBinder.GetMediationBinding<SfxToggle>()
                .ToMediator<SfxAnalyticsMediator>();
            mediationBinder.GetMediationBinding<MusicToggle>()
                .ToMediator<MusicAnalyticsMediator>();
            mediationBinder.GetMediationBinding<AdsConsentToggle>()
                .ToMediator<AdsConsentAnalyticsMediator>();
            mediationBinder.GetMediationBinding<AboutButton>()
                .ToMediator<AboutButtonAnalyticsMediator>();
            mediationBinder.GetMediationBinding<ContactButton>()
                .ToMediator<ContactButtonAnalyticsMediator>();
            mediationBinder.GetMediationBinding<PrivacyPolicyButton>()
                .ToMediator<PrivacyPolicyButtonAnalyticsMediator>();
            mediationBinder.GetMediationBinding<TermsUpdateWindow>()
                .ToMediator<TermsUpdateWindowAnalyticsMediator>();
            mediationBinder.GetMediationBinding<RestorePurchasesButton>()
                .ToMediator<RestorePurchasesAnalyticsMediator>();

            // Letter collection buttons, each with its own analytics mediator.
            mediationBinder.GetMediationBinding<FreeLetterButton>()
                .ToMediator<FreeLetterButtonAnalyticsMediator>();
            mediationBinder.GetMediationBinding<SpeedItUpButton>()
                .ToMediator<SpeedUpButtonAnalyticsMediator>();

            // The quit window is bound through BindView while its close-application button goes
            // through GetMediationBinding.
            mediationBinder.BindView<QuitWindow>()
                .ToMediator<QuitWindowAnalyticsMediator>();
            mediationBinder.GetMediationBinding<CloseApplicationButton>()
                .ToMediator<CloseApplicationAnalyticsMediator>();
            
            // Whole-window analytics: leaderboard, about and settings windows through BindView,
            // the letters window through GetMediationBinding.
            mediationBinder.BindView<LeaderboardWindow>()
                .ToMediator<LeaderboardWindowAnalyticsMediator>();
            mediationBinder.BindView<AboutWindow>()
                .ToMediator<AboutWindowAnalyticsMediator>();
            mediationBinder.BindView<SettingsWindow>()
                .ToMediator<SettingsWindowAnalyticsMediator>();
            mediationBinder.GetMediationBinding<LettersWindow>()
                .ToMediator<LettersWindowAnalyticsMediator>();


            // Challenge views come last, starting with the list window and its item buttons.
            mediationBinder.GetMediationBinding<ChallengesWindow>()
                .ToMediator<ChallengesWindowAnalyticsMediator>();
            mediationBinder.GetMediationBinding<ChallengeItemButton>()
                .ToMediator<ChallengeItemAnalyticsMediator>();
            // Six popup buttons (start, pause cancel and retry, fail ok and retry, complete ok)
            // share ChallengePopupButtonsAnalyticsMediator, so that one mediator type has to
            // handle every one of these button types.
            mediationBinder.GetMediationBinding<ChallengeStartButton>()
                .ToMediator<ChallengePopupButtonsAnalyticsMediator>();
            mediationBinder.GetMediationBinding<ChallengePauseCancelButton>()
                .ToMediator<ChallengePopupButtonsAnalyticsMediator>();
            mediationBinder.GetMediationBinding<ChallengePauseRetryButton>()
                .ToMediator<ChallengePopupButtonsAnalyticsMediator>();
            mediationBinder.GetMediationBinding<ChallengeFailOkButton>()
                .ToMediator<ChallengePopupButtonsAnalyticsMediator>();
            mediationBinder.GetMediationBinding<ChallengeFailRetryButton>()
                .ToMediator<ChallengePopupButtonsAnalyticsMediator>();
            mediationBinder.GetMediationBinding<ChallengeCompleteOkButton>()
                .ToMediator<ChallengePopupButtonsAnalyticsMediator>();
            // The popup holding those buttons gets its own mediator.
            mediationBinder.BindView<ChallengePopup>()
                .ToMediator<ChallengePopupAnalyticsMediator>();
        }
    }
}
