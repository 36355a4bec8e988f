/*
 * Wires the challenge popups into the injection context. Four popup signals are registered as
 * singletons. Each popup button view is bound to its own mediator plus HButtonSoundMediator. The
 * two show-popup signals are bound to the commands that display them.
 */
using CalsaLio.Challenges.API.Signals;
using CalsaLio.Challenges.Implementation.Commands;
using CalsaLio.Challenges.Implementation.Signals;
using CalsaLio.Challenges.Implementation.View.Popup.Complete;
using CalsaLio.Challenges.Implementation.View.Popup.Fail;
using CalsaLio.Challenges.Implementation.View.Popup.Pause;
using CalsaLio.Challenges.Implementation.View.Popup.Start;
using CalsaLio.Strange;
using CalsaLio.Strange.Audio;

namespace CalsaLio.Challenges.ContextBinding
{
    public class BindChallengePopupCommand : HBindCommand
    {
        public override void Execute()
        {
            // Only the start-popup signal omits CrossContext, so it can be injected only in this
            // context, while the other three are shared with other contexts.
            injectionBinder.Bind<ShowChallengeStartPopupSignal>().ToSingleton();
            injectionBinder.Bind<ShowChallengePausePopupSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<ChallengeCompleteOkClickSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<ChallengeFailOkClickSignal>().ToSingleton().CrossContext();

            // Each button view gets two mediators: one for its challenge action and the shared
            // HButtonSoundMediator.
            mediationBinder.BindView<ChallengeStartButton>().ToMediator<ChallengeStartMediator>()
                .ToMediator<HButtonSoundMediator>();
            mediationBinder.BindView<ChallengeCompleteOkButton>().ToMediator<ChallengeCompleteOkMediator>()
                .ToMediator<HButtonSoundMediator>();
            mediationBinder.BindView<ChallengeFailOkButton>().ToMediator<ChallengeFailOkMediator>()
                .ToMediator<HButtonSoundMediator>();
            mediationBinder.BindView<ChallengeFailRetryButton>().ToMediator<ChallengeFailRetryMediator>()
                .ToMediator<HButtonSoundMediator>();
            mediationBinder.BindView<ChallengePauseCancelButton>().ToMediator<ChallengePauseCancelMediator>()
                .ToMediator<HButtonSoundMediator>();
            mediationBinder.BindView<ChallengePauseRetryButton>().ToMediator<ChallengePauseRetryMediator>()
                .ToMediator<HButtonSoundMediator>();

            // From here on, dispatching either show signal runs the matching command.
            commandBinder.Bind<ShowChallengeStartPopupSignal>().To<ShowChallengeStartPopupCommand>();
            commandBinder.Bind<ShowChallengePausePopupSignal>().To<ShowChallengePausePopupCommand>();
        }
    }
}
