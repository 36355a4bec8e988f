/*
 * One avatar choice button whose id is its position among its siblings, so the third button in the
 * container selects avatar 2. IsCurrent shows or hides the frame.
 */
using CalsaLio.Strange;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.Profile.Avatars
{
	public class ChooseAvatarButton : HButton
	{
		public int AvatarId => transform.GetSiblingIndex();

		public bool IsCurrent
		{
			set { frameObject.SetActive(value); }
		}


		[SerializeField] private GameObject frameObject;
		[SerializeField] private Image avatarImage;


		public void SetSprite(Sprite sprite)
		{
			avatarImage.sprite = sprite;
		}
	}
}
