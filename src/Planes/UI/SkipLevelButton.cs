/*
 * Offers skipping the current level for a rewarded ad. Only a callback of true skips the level and
 * hides the button.
 */
using Planes.CoreModules;
using Planes.Save;
using Planes.Utilities;
using UnityEngine;

namespace Planes.UI
{
	public class SkipLevelButton : MonoBehaviour
	{
		public void OnSkipLevelClicked()
		{
			CalsaLio.API.HApi.Utils.ShowCustomRewardAd(OnAdCompleteCallback);
		}

		private void OnAdCompleteCallback(bool isComplete)
		{
			if(isComplete)
			{
				Core.Game.SkipLevel();
				gameObject.SetActive(false);
			}
		}
	}
}
