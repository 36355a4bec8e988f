/*
 * Binds the current avatar view to its mediator, and each avatar choice button to both its choice
 * mediator and the button sound mediator.
 */
using CalsaLio.Strange;
using CalsaLio.Strange.Audio;

namespace CalsaLio.Profile.Avatars
{
	public class BindAvatarsWindowCommand : HBindCommand
	{
		public override void Execute()
		{
			mediationBinder
				.BindView<CurrentAvatarView>()
				.ToMediator<CurrentAvatarMediator>();
			
			mediationBinder
				.BindView<ChooseAvatarButton>()
				.ToMediator<ChooseAvatarMediator>()
				.ToMediator<HButtonSoundMediator>();
		}
	}
}
