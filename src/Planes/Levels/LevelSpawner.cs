/*
 * Spawns a level layout from pooled prefabs and records each spawned object, so DestroyLevel can
 * despawn them and empty the list. SetupLevel takes the first prefab set of the environment. It
 * places the background at the origin, then each strip, then the tower, then one randomly chosen
 * tree prefab per tree position, all rotated only about Z. The list grows with each SetupLevel
 * call until DestroyLevel runs.
 */
using System.Collections.Generic;
using System.Linq;
using Planes.Game.Landing;
using Planes.Utilities;
using UnityEngine;

namespace Planes.Levels
{
	/// <summary>
	/// Builds a level layout from the pooled prefabs of its environment.
	/// </summary>
	public class LevelSpawner : MonoBehaviour
	{
		[SerializeField] private List<LevelPrefabs> levelPrefabs = new List<LevelPrefabs>();

		private readonly List<EnvironmentObject> spawned = new List<EnvironmentObject>();
		private LevelEnvironmentData level;

		public void SetupLevel(LevelEnvironmentData levelData, EnvironmentType environmentType)
		{
			level = levelData;
			// First throws if levelPrefabs has no entry for this environment.
			var prefabs = levelPrefabs.First(x => x.environmentType == environmentType);

			Spawn(prefabs.background, Vector3.zero, 0f);
			foreach (var strip in level.strips)
				Spawn(GetStripPrefab(prefabs, strip.type), strip.position, strip.angle);
			Spawn(prefabs.tower, level.towerPosition, 0f);
			foreach (var tree in level.treePositions)
				Spawn(prefabs.trees.GetRandom(), tree, 0f);
		}

		public void DestroyLevel()
		{
			foreach (var environmentObject in spawned)
				environmentObject.Destroy();
			spawned.Clear();
		}

		public bool HasStripOnLevel(LandStripType type)
		{
			// Needs a prior SetupLevel, since level is null until then; DestroyLevel keeps level,
			// so this still answers for the last layout.
			return level.strips.Any(x => x.type == type);
		}

		private static EnvironmentObject GetStripPrefab(LevelPrefabs prefabs, LandStripType type)
		{
			switch (type)
			{
				case LandStripType.PlaneBig: return prefabs.bigLanding;
				case LandStripType.PlaneSmall: return prefabs.smallLanding;
				default: return prefabs.heliPad;
			}
		}

		private void Spawn(EnvironmentObject prefab, Vector3 position, float angle)
		{
			var environmentObject = ObjectPool.ObjectPool.Instance.Spawn<EnvironmentObject>(prefab.gameObject);
			environmentObject.transform.SetPositionAndRotation(position, Quaternion.Euler(0f, 0f, angle));
			spawned.Add(environmentObject);
		}
	}
}
