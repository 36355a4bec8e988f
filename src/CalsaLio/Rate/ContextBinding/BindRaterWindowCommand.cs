/*
 * Wires the rating feature. It binds a cross-context singleton rater model, a command that runs
 * ShowRateWindowCommand whenever GameEndSignal fires, and mediator stacks for the three
 * rate-window buttons. Every button gets sound, window-closing and analytics mediators. The two
 * vote buttons also get their own action mediators, so a single click records the vote, closes the
 * window and logs the event.
 */
using CalsaLio.Core.Signals;
using CalsaLio.GameplayUI.Rater.API;
using CalsaLio.GameplayUI.Rater.Implementation;
using CalsaLio.Rate.API;
using CalsaLio.Rate.Implementation;
using CalsaLio.Strange;
using CalsaLio.Strange.Audio;
using CalsaLio.Windows;

namespace CalsaLio.Rate.ContextBinding
{
    public class BindRaterWindowCommand : HBindCommand
    {
        public override void Execute()
        {
            // CrossContext lets other contexts inject this same rater model instance, which the
            // vote mediators and ShowRateWindowCommand all share.
            injectionBinder.Bind<IRaterModel>().To<RaterModel>().ToSingleton().CrossContext();
            commandBinder.Bind<GameEndSignal>().To<ShowRateWindowCommand>();
            mediationBinder.BindView<UpVoteButton>()
                .ToMediator<UpVoteButtonMediator>()
                .ToMediator<HButtonSoundMediator>()
                .ToMediator<CloseWindowButtonMediator>()
                .ToMediator<UpVoteButtonAnalyticsMediator>();
            mediationBinder.BindView<DownVoteButton>()
                .ToMediator<DownVoteButtonMediator>()
                .ToMediator<HButtonSoundMediator>()
                .ToMediator<CloseWindowButtonMediator>()
                .ToMediator<DownVoteButtonAnalyticsMediator>();
            mediationBinder.BindView<CloseRateWindowButton>()
                .ToMediator<CloseWindowButtonMediator>()
                .ToMediator<HButtonSoundMediator>()
                .ToMediator<CloseRateWindowAnalyticsMediator>();
        }
    }
}
