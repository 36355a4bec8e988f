/*
 * Switches between the start, result and level-failed views on Core.Game level events. The start
 * view is activated in Start. All three views are deactivated when a level starts. The result or
 * failure view is filled from the current level data and level score, then activated.
 */
using UnityEngine;
using Planes.CoreModules;
using Planes.Game;
using Planes.Game.Score;
using Planes.Utilities;

namespace Planes.UI
{
	public class ViewController : MonoBehaviour
	{
		[SerializeField]
		private LevelFinishedView resultScreen = default;
		[SerializeField]
		private LevelFailedView levelFailedView = default;
		[SerializeField]
		private StartView startView = default;

		private void Awake()
		{
			// Subscribes in Awake, so the handlers are in place before Start activates the start
			// view.
			Core.Game.onLevelStarted += OnLevelStarted;
			Core.Game.onLevelFinished += OnLevelFinished;
			Core.Game.onLevelFailed += OnLevelFailed;
		}

		private void Start()
		{
			DevUtils.Activate(startView);
		}

		private void OnLevelStarted()
		{
			DevUtils.Deactivate(resultScreen);
			DevUtils.Deactivate(levelFailedView);
			DevUtils.Deactivate(startView);
		}

		private void OnLevelFinished()
		{
			LevelData levelData = Core.Game.LevelController.LvlData;
			// Data is passed in before activation, so the view already has its values when it is
			// enabled.
			resultScreen.SetUp(levelData.LevelNumber, ScoreController.LevelScore, levelData.LevelBonus);

			DevUtils.Activate(resultScreen);
		}

		private void OnLevelFailed()
		{
			LevelData levelData = Core.Game.LevelController.LvlData;
			// The failure view gets the level score and the level's aircraft-to-land count.
			levelFailedView.SetUp(ScoreController.LevelScore, levelData.AircraftsToLandCount);

			DevUtils.Activate(levelFailedView);
		}
	}
}
