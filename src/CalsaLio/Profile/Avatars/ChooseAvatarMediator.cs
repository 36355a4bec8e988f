/*
 * Fills a choice button with the sprite for its sibling-index id. It keeps the frame on only while
 * that id matches the profile avatar, and a click sets the profile avatar to this id.
 */
using CalsaLio.Strange;
using UnityEngine;

namespace CalsaLio.Profile.Avatars
{
	public class ChooseAvatarMediator : HButtonMediator<ChooseAvatarButton>
	{
		[Inject] private IProfileModel profile;
		[Inject] private AvatarsFactory avatarsFactory;


		public override void OnRegister()
		{
			base.OnRegister();

			profile.OnAvatar.AddListener(OnChangeCurrentAvatar);

			ConstructButton();
		}

		private void ConstructButton()
		{
			Sprite sprite = avatarsFactory.GetAvatar(View.AvatarId);
			View.SetSprite(sprite);

			// Applies the current avatar now, not only on change events.
			OnChangeCurrentAvatar(profile.Avatar);
		}

		private void OnChangeCurrentAvatar(int avatarId)
		{
			View.IsCurrent = avatarId == View.AvatarId;
		}

		protected override void OnClick()
		{
			profile.Avatar = View.AvatarId;
		}

		public override void OnRemove()
		{
			base.OnRemove();
			
			profile.OnAvatar.RemoveListener(OnChangeCurrentAvatar);
		}
	}
}
