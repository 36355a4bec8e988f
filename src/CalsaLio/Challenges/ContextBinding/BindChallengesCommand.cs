/*
 * Registers the challenge flow. Every challenge signal and IChallengesModel become cross-context
 * singletons, and each signal is then bound to a command. Complete and fail each have a request
 * signal and an On... signal, and the On... signal's command shows the result popup.
 */
using CalsaLio.Challenges.API.Models;
using CalsaLio.Challenges.API.Signals;
using CalsaLio.Challenges.Implementation.Commands;
using CalsaLio.Core.Signals;
using CalsaLio.Strange;

namespace CalsaLio.Challenges.ContextBinding
{
    public class BindChallengesCommand : HBindCommand
    {
        public override void Execute()
        {
            injectionBinder.Bind<ChallengeStartSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<OnChallengeStartedSignal>().ToSingleton().CrossContext();

            injectionBinder.Bind<ChallengeCompleteSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<OnChallengeCompletedSignal>().ToSingleton().CrossContext();

            injectionBinder.Bind<ChallengeFailSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<OnChallengeFailedSignal>().ToSingleton().CrossContext();

            injectionBinder.Bind<ChallengeCancelSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<OnChallengeCanceledSignal>().ToSingleton().CrossContext();

            injectionBinder.Bind<ChallengeRetrySignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<ShowChallengesWindowSignal>().ToSingleton().CrossContext();

            // The model is one instance shared across contexts, so every command that injects
            // IChallengesModel sees the same challenge state.
            injectionBinder.Bind<IChallengesModel>().To<Implementation.Models.ChallengesModel>().ToSingleton()
                .CrossContext();

            commandBinder.Bind<ChallengeStartSignal>().To<ChallengeStartCommand>();
            commandBinder.Bind<ChallengeCompleteSignal>().To<ChallengeCompleteCommand>();
            commandBinder.Bind<OnChallengeCompletedSignal>().To<ShowChallengeCompletePopupCommand>();
            // GetBinding extends the existing GameEndSignal binding rather than creating one.
            // ChallengeCompleteCommand dispatches GameEndSignal, so completing a challenge also
            // reaches this command.
            commandBinder.GetBinding<GameEndSignal>().To<ChallengeFailOnGameEndCommand>();
            commandBinder.Bind<ChallengeFailSignal>().To<ChallengeFailCommand>();
            commandBinder.Bind<OnChallengeFailedSignal>().To<ShowChallengeFailPopupCommand>();
            commandBinder.Bind<ChallengeCancelSignal>().To<ChallengeCancelCommand>();
            commandBinder.Bind<ChallengeRetrySignal>().To<ChallengeRetryCommand>();
            commandBinder.Bind<ShowChallengesWindowSignal>().To<ShowChallengesWindowCommand>();
        }
    }
}
