/*
 * Registers the analytics models, the event factory and the main analytics service as
 * cross-context singletons. It then routes ad, banner, game-flow and profile signals to analytics
 * commands. Calls to GetBinding look up a command binding that already exists and add to it, while
 * Bind starts a new one. In CoreContext this command runs after BindGameSignalsCommand, which
 * binds GameStartSignal, GameLostSignal and GameEndSignal. The analytics commands for those three
 * signals therefore join the commands already bound to them.
 */
using CalsaLio.Analytics;
using CalsaLio.Analytics.Commands;
using CalsaLio.Analytics.Models;
using CalsaLio.Analytics.Services;
using CalsaLio.Ads.API.Signals;
using CalsaLio.Core.Signals;
using CalsaLio.Strange;
using CalsaLio.Profile.Avatars;
using CalsaLio.Profile.Nicknames;
using CalsaLio.Economy.Bonuses.RetentionBonus;

namespace CalsaLio.Core.Commands
{
    public class BindCoreAnalyticsCommand : HBindCommand
    {
        public override void Execute()
        {
            injectionBinder.Bind<GameStateAnalyticsModel>().ToSingleton().CrossContext();

            // A single MainAnalyticsService instance serves both IAnalyticsService and
            // IAnalyticsUserID.
            injectionBinder.Bind<IAnalyticsService>()
                         .Bind<IAnalyticsUserID>()
                         .To<MainAnalyticsService>()
                         .ToSingleton()
                         .CrossContext();
            injectionBinder.Bind<AnalyticsEventFactory>().ToSingleton().CrossContext();
            injectionBinder.Bind<CustomizationAnalyticsModel>().ToSingleton().CrossContext();
            injectionBinder.Bind<HighScoreAnalyticsModel>().ToSingleton().CrossContext();
            injectionBinder.Bind<LaunchAnalyticsModel>().ToSingleton().CrossContext();
            injectionBinder.Bind<InputAnalyticsModel>().ToSingleton().CrossContext();
            injectionBinder.Bind<PurchasesAnalyticsModel>().ToSingleton().CrossContext();
            injectionBinder.Bind<IOSRestoreAnalyticsModel>().ToSingleton().CrossContext();
            injectionBinder.Bind<LetterQuestAnalyticsModel>().ToSingleton().CrossContext();
            injectionBinder.Bind<AdsEnabledAnalyticsModel>().ToSingleton().CrossContext();
            injectionBinder.Bind<ContinueAnalyticsModel>().ToSingleton().CrossContext();


            // The ad show and ad complete signals extend bindings made elsewhere. The click and
            // banner signals below are bound fresh here.
            commandBinder.GetBinding<OnAdShowSignal>().To<AdShowAnalyticsCommand>();
            commandBinder.GetBinding<OnAdCompleteSignal>().To<AdCompleteAnalyticsCommand>();
            commandBinder.Bind<OnAdClickSignal>().To<AdClickAnalyticsCommand>();
            commandBinder.Bind<BannerShowSignal>().To<BannerAdShowAnalyticsCommand>();
            commandBinder.Bind<BannerClickSignal>().To<BannerAdClickAnalyticsCommand>();


            commandBinder.GetBinding<GameStartSignal>().To<GameStartAnalyticsCommand>();
            commandBinder.Bind<GamePauseSignal>().To<GamePauseAnalyticsCommand>();
            commandBinder.Bind<GameResumeSignal>().To<GameResumeAnalyticsCommand>();
            // Adds two commands to GameEndSignal, after the best-score, games-played,
            // currency-bonus and gameplay-status commands bound in BindGameSignalsCommand.
            commandBinder.GetBinding<GameEndSignal>().To<GameEndAnalyticsCommand>().To<GamesCountingAnalyticsCommand>();
            commandBinder.GetBinding<GameLostSignal>().To<GameLostAnalyticsCommand>();
            commandBinder.GetBinding<NicknameChangedSignal>().To<NicknameChangedAnalyticsCommand>();
            commandBinder.GetBinding<AvatarChangedSignal>().To<AvatarChangedAnalyticsCommand>();
            commandBinder.GetBinding<RetentionBonusCollectedSignal>().To<RetentionBonusCollectedAnalyticsCommand>();
        }
    }
}
