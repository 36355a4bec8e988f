/*
 * Shows the profile's avatar sprite on a view and updates it on every avatar change event. An id
 * past the end of the sprite list sets a null sprite.
 */
using CalsaLio.Strange;
using UnityEngine;

namespace CalsaLio.Profile.Avatars
{
	public class CurrentAvatarMediator : HMediator<CurrentAvatarView>
	{
		[Inject] private IProfileModel profile;
		[Inject] private AvatarsFactory avatarsFactory;


		public override void OnRegister()
		{
			profile.OnAvatar.AddListener(ChangeAvatarSprite);

			ChangeAvatarSprite(profile.Avatar);
		}

		private void ChangeAvatarSprite(int avatarID)
		{
			var sprite = avatarsFactory.GetAvatar(avatarID);
			View.SetSprite(sprite);
		}

		public override void OnRemove()
		{
			profile.OnAvatar.RemoveListener(ChangeAvatarSprite);
		}
	}
}
