/*
 * Start screen that, on each enable, decides whether to show or hide the skip-level button.
 */
using CalsaLio.API;
using Planes.CoreModules;
using Planes.Game;
using Planes.Save;
using UnityEngine;

namespace Planes.UI
{

    public class StartView : View
    {
		[SerializeField]
		private PlanesButton skipLevelButton = default;


		private void OnEnable()
		{
			bool shouldSkipButtonBeShowedNow = CanShowSkipButton();

			if(shouldSkipButtonBeShowedNow)
			{
				skipLevelButton.gameObject.SetActive(true);
				skipLevelButton.Show();
			}
			else
			{
				// The animated Hide deactivates the button when its tween completes.
				skipLevelButton.Hide(0f, true);
			}
		}

		/// <summary>
		/// All three checks must hold: a rewarded ad is loaded, there are enough consecutive
		/// losses, and the saved level index is at or past the configured minimum.
		/// </summary>
		private static bool CanShowSkipButton()
		{
			bool adIsReady = HApi.Utils.IsCustomRewardAdReady();
			// For example, with a threshold of 3, a third loss in a row makes this true.
			bool playerLosesEnought = GameMaster.GamesLostInrow >= Core.CustomConfig.GamesLostToShowSkipButton;
			int currentLevelIndex = HApi.Gameplay.GetCustomSave<PlanesSave>().CurrentLevelIndex;
			bool progressionIsEnought = currentLevelIndex >= Core.CustomConfig.MinLevelToShowSkipButton;

			return adIsReady && playerLosesEnought && progressionIsEnought;
		}

	}
}
