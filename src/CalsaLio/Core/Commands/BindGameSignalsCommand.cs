/*
 * Registers the game-flow signals as cross-context singletons, so every context injects the same
 * instances. It binds the game-end model and attaches the bookkeeping commands each signal
 * triggers. Starting a game resets statistics. Ending a level or losing increments the death and
 * level counters. Ending a game updates the best score, games played and currency bonus.
 * Restarting reloads gameplay and resets the score, continue timer and death count.
 * BindCoreAnalyticsCommand later extends several of these bindings through GetBinding, so this
 * command must run first.
 */
using CalsaLio.Ads.Implementation.Commands;
using CalsaLio.Core.Models;
using CalsaLio.Core.Signals;
using CalsaLio.Economy.Bonuses.Currency.Commands;
using CalsaLio.GameplayUI.Continue.Commands;
using CalsaLio.Loader;
using CalsaLio.Score;
using CalsaLio.Statistics.Commands;
using CalsaLio.Strange;

namespace CalsaLio.Core.Commands
{
    public class BindGameSignalsCommand : HBindCommand
    {
        public override void Execute()
        {
            injectionBinder.Bind<GameStartSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<GamePauseSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<GameResumeSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<GameLostSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<GameEndSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<GameRestartSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<GameContinueSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<NewLevelSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<EndLevelSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<CurrentLevelChangeSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<GameSceneLoadedSignal>().ToSingleton().CrossContext();

            // Unlike the signals above, this binding has no CrossContext call.
            injectionBinder.Bind<IGameEndModel>().To<GameEndModel>().ToSingleton();

            commandBinder.Bind<GameStartSignal>()
                         .To<ResetGameplayStatisticsCommand>()
                         .To<EnableGameplayStatusInGameplayStatisticsCommand>();
            // IncrementDeathsAndLevelsCommand is bound here and again on GameLostSignal, so both
            // ending a level and losing update the counters.
            commandBinder.Bind<EndLevelSignal>().To<IncrementDeathsAndLevelsCommand>();
            commandBinder.Bind<CurrentLevelChangeSignal>().To<UpdateCurrentLevelCommand>();
            commandBinder.Bind<GameLostSignal>()
                         .To<UpdateLastGameDurationCommand>()
                         .To<IncrementDeathsAndLevelsCommand>();
            commandBinder.Bind<GameEndSignal>()
                         .To<UpdateBestScoreCommand>()
                         .To<UpdateGamesPlayedCommand>()
                         .To<RefreshCurrencyBonusStatusCommad>()
                         .To<DisableGameplayStatusInGameplayStatisticsCommand>();
            // Reloads gameplay, then resets the score, continue timer and death count, and finally
            // may show a restart ad.
            commandBinder.Bind<GameRestartSignal>()
                         .To<LoadGameplayCommand>()
                         .To<ResetCurrentScoreCommand>()
                         .To<ResetContinueTimerCommand>()
                         .To<ResetDeathsDuringGameplayCountCommand>()
                         .To<TryShowRestartAdCommand>();
         }
    }
}
