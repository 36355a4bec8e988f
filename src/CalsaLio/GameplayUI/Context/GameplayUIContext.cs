using CalsaLio.Challenges.ContextBinding;
using CalsaLio.Core.Signals;
using CalsaLio.Economy.Bonuses.Currency.Commands;
using CalsaLio.GameplayUI.BottomMenu;
using CalsaLio.GameplayUI.Continue.Commands;
using CalsaLio.GameplayUI.Leaderboards;
using CalsaLio.GameplayUI.Rater.API;
using CalsaLio.GameplayUI.Rater.Implementation;
using CalsaLio.GameplayUI.RedirectLinks;
using CalsaLio.GameplayUI.Score;
using CalsaLio.GameplayUI.TopBar;
using CalsaLio.LetterCollection.ContextBinding;
using CalsaLio.Strange;
using CalsaLio.Strange.Audio;
using UnityEngine;

namespace CalsaLio.GameplayUI.Context
{
    /// <summary>
    /// Context of the GameplayUI scene: the HUD's views and mediators and the continue offer's
    /// commands.
    /// </summary>
    public class GameplayUIContext : HContext
    {
        public GameplayUIContext(MonoBehaviour view) : base(view) { }

        protected override void mapBindings()
        {
            mediationBinder.BindView<UIColor>().ToMediator<UIColorMediator>();
            mediationBinder.BindView<UIFont>().ToMediator<UIFontMediator>();
            // Bound here so the analytics command below can extend these bindings.
            mediationBinder.BindView<LeaderboardButton>()
                .ToMediator<LeaderboardButtonMediator>()
                .ToMediator<HButtonSoundMediator>();
            mediationBinder.BindView<RaterButton>()
                .ToMediator<RaterButtonMediator>()
                .ToMediator<HButtonSoundMediator>();

            // A pause halts the continue offer's countdown and a resume restarts it.
            commandBinder.Bind<GamePauseSignal>().To<StopContinueTimerCommand>();
            commandBinder.Bind<GameResumeSignal>().To<ResumeContinueTimerCommand>();

            // The analytics bindings come last: they extend the view bindings made before them.
            commandBinder.Bind<HMapContextBindingsSignal>()
                .To<BindBottomBarCommand>()
                .To<BindTopBarCommand>()
                .To<BindScoreViewsCommand>()
                .To<BindRedirectLinksCommand>()
                .To<BindLettersUICommand>()
                .To<BindChallengesUICommand>()
                .To<BindCurrencyBonusWindowCommand>()
                .To<BindGameplayUIAnalyticsCommand>()
                .InSequence();
        }
    }
}
