/*
 * Adds analytics mediators to gameplay UI views and registers RateButtonAnalyticsModel as a
 * singleton. For most views it uses GetMediationBinding, which adds an analytics mediator to a
 * binding that another command created, rather than creating one here. Only the redirect link and
 * cross promo buttons are bound fresh with BindView.
 */
using CalsaLio.Analytics.Mediators;
using CalsaLio.Analytics.Mediators.Challenges;
using CalsaLio.Analytics.Mediators.LetterQuest;
using CalsaLio.Analytics.Models;
using CalsaLio.Challenges.Implementation.View;
using CalsaLio.Economy.Bonuses.Currency;
using CalsaLio.GameplayUI.BottomMenu;
using CalsaLio.GameplayUI.Continue;
using CalsaLio.GameplayUI.CrossPromo.Implementation;
using CalsaLio.GameplayUI.Leaderboards;
using CalsaLio.GameplayUI.RedirectLinks;
using CalsaLio.GameplayUI.Rater.API;
using CalsaLio.LetterCollection.Implementation.View.Buttons;
using CalsaLio.Strange;
using CalsaLio.Utils.Extensions;

namespace CalsaLio.GameplayUI
{
    public class BindGameplayUIAnalyticsCommand : HBindCommand
    {
        public override void Execute()
        {
            // ToSingleton makes every injection of RateButtonAnalyticsModel receive the same
            // shared instance.
            injectionBinder.Bind<RateButtonAnalyticsModel>().ToSingleton();

            // The restart, customization, continue, skip-continue and settings buttons are bound
            // in BindBottomBarCommand; these lines add an analytics mediator to those existing
            // bindings, so the view types must match between the two commands.
            mediationBinder.GetMediationBinding<RestartButton>().ToMediator<RestartButtonAnalyticsMediator>();
            mediationBinder.GetMediationBinding<CurrencyBonusButton>().ToMediator<CurrencyBonusAnalyticsMediator>();
            mediationBinder.GetMediationBinding<LeaderboardButton>().ToMediator<LeaderboardButtonAnalyticsMediator>();
            mediationBinder.GetMediationBinding<SettingsButton>().ToMediator<SettingsButtonAnalyticsMediator>();
            mediationBinder.GetMediationBinding<CustomizationButton>().ToMediator<CustomizationButtonAnalyticsMediator>();
            mediationBinder.GetMediationBinding<LettersButton>().ToMediator<LettersButtonAnalyticsMediator>();
            mediationBinder.GetMediationBinding<ContinueButton>().ToMediator<ContinueAnalyticsMediator>();
            mediationBinder.GetMediationBinding<SkipContinueButton>().ToMediator<SkipContinueAnalyticsMediator>();
            // BindView is used here instead, so these views get their binding from this command.
            mediationBinder.BindView<RedirectLinkButton>().ToMediator<RedirectLinkAnalyticsMediator>();
            mediationBinder.BindView<CrossPromoButton>().ToMediator<CrossPromoAnalyticsMediator>();
            mediationBinder.GetMediationBinding<RaterButton>().ToMediator<RateButtonAnalyticsMediator>();
            mediationBinder.GetMediationBinding<ChallengesButton>().ToMediator<ChallengesButtonAnalyticsMediator>();
        }
    }
}
