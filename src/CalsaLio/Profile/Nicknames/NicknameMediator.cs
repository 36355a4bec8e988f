/*
 * Keeps a nickname view in step with the profile. It shows the stored nickname, updates on change
 * events and writes user input back to the profile.
 */
using CalsaLio.Strange;
using UnityEngine;

namespace CalsaLio.Profile.Nicknames
{
	public class NicknameMediator : HMediator<NicknameView>
	{
		[Inject] private IProfileModel profile;


		public override void OnRegister()
		{
			SetNickname(profile.Nickname);

			profile.OnNickname.AddListener(SetNickname);

			View.OnInput += OnInput;
		}

		private void SetNickname(string nickname)
		{
			View.Nickname = nickname;
		}

		private void OnInput(string nickname)
		{
			profile.Nickname = nickname;

			// If the profile stored something other than what was typed, the view is reset to the
			// stored value.
			if (!nickname.Equals(profile.Nickname))
			{
				View.Nickname = profile.Nickname;
			}
		}

		public override void OnRemove()
		{
			profile.OnNickname.RemoveListener(SetNickname);

			View.OnInput -= OnInput;
		}
	}
}
