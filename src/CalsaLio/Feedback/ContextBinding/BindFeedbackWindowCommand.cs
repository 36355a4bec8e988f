/*
 * Binds the two feedback window button views to their mediator chains. The send button gets the
 * email mediator, plus close, sound and analytics mediators. The close button gets the same chain
 * without the email step, and uses its own analytics mediator.
 */
using CalsaLio.Feedback.API;
using CalsaLio.Feedback.Implementation;
using CalsaLio.Strange;
using CalsaLio.Strange.Audio;
using CalsaLio.Windows;
using UnityEngine;

namespace CalsaLio.Feedback.ContextBinding
{
    public class BindFeedbackWindowCommand : HBindCommand
    {
        public override void Execute()
        {
            mediationBinder.BindView<SendFeedbackButton>()
                .ToMediator<SendFeedbackButtonMediator>()
                .ToMediator<CloseWindowButtonMediator>()
                .ToMediator<HButtonSoundMediator>()
                .ToMediator<SendFeedbackButtonAnalyticsMediator>();

            mediationBinder.BindView<CloseFeedbackWindowButton>()
                .ToMediator<CloseWindowButtonMediator>()
                .ToMediator<HButtonSoundMediator>()
                .ToMediator<CloseFeedbackWindowAnalyticsMediator>();
        }
    }
}
