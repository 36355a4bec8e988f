/*
 * Binds the challenges button view to its mediator and to HButtonSoundMediator, so each button
 * instance gets both.
 */
using CalsaLio.Challenges.Implementation.View;
using CalsaLio.Strange;
using CalsaLio.Strange.Audio;

namespace CalsaLio.Challenges.ContextBinding
{
    public class BindChallengesUICommand : HBindCommand
    {
        public override void Execute()
        {
            mediationBinder.BindView<ChallengesButton>().ToMediator<ChallengesButtonMediator>()
                .ToMediator<HButtonSoundMediator>();
        }
    }
}
