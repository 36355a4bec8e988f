/*
 * Binds the challenges window, its item buttons and the banner placeholder to their mediators.
 * Only the item buttons also get HButtonSoundMediator.
 */
using CalsaLio.Challenges.Implementation.View;
using CalsaLio.Strange;
using CalsaLio.Strange.Audio;

namespace CalsaLio.Challenges.ContextBinding
{
    public class BindChallengesWindowCommand : HBindCommand
    {
        public override void Execute()
        {
            mediationBinder.BindView<ChallengesWindow>().ToMediator<ChallengesWindowMediator>();
            mediationBinder.BindView<ChallengeItemButton>().ToMediator<ChallengeItemMediator>()
                .ToMediator<HButtonSoundMediator>();
            mediationBinder.BindView<BannerPlaceholder>().ToMediator<BannerPlaceholderMediator>();
        }
    }
}
