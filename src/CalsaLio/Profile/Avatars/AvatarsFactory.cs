/*
 * View holding the avatar sprites. GetAvatar returns the sprite at an id, or null when the id is
 * past the end.
 */
using strange.extensions.mediation.impl;
using UnityEngine;

namespace CalsaLio.Profile.Avatars
{
	public class AvatarsFactory : View
	{
		public int AvatarsCount => avatars.Length;
		
		[SerializeField] private Sprite[] avatars;


		public Sprite GetAvatar(long avatarId)
		{
			return avatarId < AvatarsCount 
				? avatars[avatarId] 
				: null;
		}
	}
}
