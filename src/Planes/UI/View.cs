/*
 * Base screen whose Show and Hide switch the whole GameObject on and off through DevUtils.
 */
using UnityEngine;
using Planes.Utilities;

namespace Planes.UI
{
	public class View : MonoBehaviour
	{
		public void Show()
		{
			DevUtils.Activate(gameObject);
		}

		public void Hide()
		{
			DevUtils.Deactivate(gameObject);
		}
	}
}
