/*
 * Binds the bottom bar and gameplay control views to their mediators. Each button view gets its
 * own behaviour mediator followed by HButtonSoundMediator. BottomMenuView and
 * RetentionBonusTimerView each get a single mediator with no sound.
 */
using CalsaLio.Economy.Bonuses.RetentionBonus;
using CalsaLio.GameplayUI.Continue;
using CalsaLio.Strange;
using CalsaLio.Strange.Audio;

namespace CalsaLio.GameplayUI.BottomMenu
{
    public class BindBottomBarCommand : HBindCommand
    {
        public override void Execute()
        {
            // The continue, customization, restart, settings and skip-continue bindings made here
            // are later fetched by BindGameplayUIAnalyticsCommand to add analytics mediators, so
            // renaming or removing one of these views affects both commands.
            mediationBinder.BindView<ContinueButton>()
                .ToMediator<ContinueButtonMediator>()
                .ToMediator<HButtonSoundMediator>();

            mediationBinder.BindView<CustomizationButton>()
                .ToMediator<CustomizationButtonMediator>()
                .ToMediator<HButtonSoundMediator>();

            // The timer view is not a button, so it gets no sound mediator.
            mediationBinder.BindView<RetentionBonusTimerView>()
                .ToMediator<RetentionBonusTimerMediator>();

            mediationBinder.BindView<RemoveAdsBottomButton>()
                .ToMediator<RemoveAdsBottomButtonMediator>()
                .ToMediator<HButtonSoundMediator>();

            mediationBinder.BindView<PauseButton>()
                .ToMediator<PauseButtonMediator>()
                .ToMediator<HButtonSoundMediator>();

            mediationBinder.BindView<RestartButton>()
                .ToMediator<RestartButtonMediator>()
                .ToMediator<HButtonSoundMediator>();

            mediationBinder.BindView<ReplayButton>()
                .ToMediator<ReplayButtonMediator>()
                .ToMediator<HButtonSoundMediator>();

            mediationBinder.BindView<ResumeButton>()
                .ToMediator<ResumeButtonMediator>()
                .ToMediator<HButtonSoundMediator>();

            mediationBinder.BindView<SettingsButton>()
                .ToMediator<SettingsButtonMediator>()
                .ToMediator<HButtonSoundMediator>();

            mediationBinder.BindView<SkipContinueButton>()
                .ToMediator<SkipContinueButtonMediator>()
                .ToMediator<HButtonSoundMediator>();

            mediationBinder.BindView<QuitButton>()
                .ToMediator<QuitButtonMediator>()
                .ToMediator<HButtonSoundMediator>();

            mediationBinder.BindView<BottomMenuView>()
                .ToMediator<BottomMenuMediator>();
        }
    }
}
