/*
 * Sets the sprite of the Image on the same object, looking the component up once and caching it.
 */
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.Profile.Avatars
{
	[RequireComponent(typeof(Image))]
	public class CurrentAvatarView : View
	{
		private Image image;

		private Image Image
		{
			get
			{
				if (image != null)
				{
					return image;
				}
				else
				{
					return image = GetComponent<Image>();
				}
			}
		}


		public void SetSprite(Sprite sprite)
		{
			Image.sprite = sprite;
		}
	}
}
