using System.Collections.Generic;
using CalsaLio.API;
using Planes.CoreModules;
using Planes.Game.Aircrafts;
using Planes.Save;
using UnityEngine;

namespace Planes.Tutorial
{
	/// <summary>
	/// The first level: its layout, its aircraft at fixed points and the hints.
	/// </summary>
	public class TutorialController : MonoBehaviour
	{
		[SerializeField] private int tutorialLevel;
		[SerializeField] private Aircraft aircraftPrefab;
		[SerializeField] private List<Vector3> spawnPositions = new List<Vector3>();
		[SerializeField] private TutorialBehaviour tutorialBehaviour;

		public int GetTutorialLevel() => tutorialLevel;

		/// <summary>
		/// Spawns exactly the level's count, since the level ends on an equal score.
		/// </summary>
		public void Begin(PlanesSpawner spawner)
		{
			tutorialBehaviour.gameObject.SetActive(true);
			for (int i = 0; i < Core.Game.LevelController.LvlData.AircraftsToLandCount; i++)
				spawner.SpawnOnPosition(spawnPositions[i], aircraftPrefab);
			Core.GameInput.UnlockInput();
		}

		public void FinishTutorial()
		{
			var save = HApi.Gameplay.GetCustomSave<PlanesSave>();
			save.IsTutorialCompleted = true;
			HApi.Gameplay.SetCustomSave(save);
			tutorialBehaviour.Hide();
		}

		public void Continue()
		{
			Core.Game.LevelController.RestartTutorial();
			Core.Score.Reset();
			Core.Game.Begin();
		}
	}
}
