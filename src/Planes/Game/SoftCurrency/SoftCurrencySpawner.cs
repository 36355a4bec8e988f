/*
 * Spawns pooled soft-currency pickups at random points on screen during a level. A level start
 * launches a coroutine that counts down a randomized interval, spawns a pickup and repeats until
 * the per-level cap is reached. Finishing or failing the level stops the coroutine and resets the
 * count, and pause events gate the loop through isSpawning.
 */
using System.Collections;
using System.Linq;
using Planes.CoreModules;
using Planes.Game.Aircrafts;
using Planes.ObjectPool;
using Planes.Utilities;
using static Planes.Utilities.ScreenBounds.ScreenWorldPoints;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Planes.Game.SoftCurrency
{
	public class SoftCurrencySpawner : MonoBehaviour
	{
		[SerializeField]
		private Collectible collectible;

		[SerializeField]
		private float boundsOffset;

		/// <summary>
		/// True while not paused; the spawn loop waits whenever it is false.
		/// </summary>
		private bool isSpawning;

		private int spawnedInLvlCount;

		private void Awake()
		{
			gameObject.GetOrAddComponent<PauseListener>().AddPauseAction(OnPause);
			Core.Game.onLevelStarted += StartSpawning;
			Core.Game.onLevelFinished += StopSpawning;
			Core.Game.onLevelFailed += StopSpawning;
		}

		private void StopSpawning()
		{
			StopAllCoroutines();
			// The count resets when a level ends, so the cap applies per level, continues included.
			spawnedInLvlCount = 0;
		}

		private void StartSpawning()
		{
			isSpawning = true;
			// Any earlier loop is stopped first, so a repeated level start never runs two spawn
			// loops.
			StopAllCoroutines();
			StartCoroutine(SpawnOnRandomPosition());
		}

		private void OnPause(bool isPaused)
		{
			isSpawning = !isPaused;
		}

		private IEnumerator SpawnOnRandomPosition()
		{
			var timeToSpawnNext = Core.CustomConfig.SoftCurrentSpawnInterval.Randomize();

			while (true)
			{
				// While paused the loop waits here, and the countdown does not advance.
				if (!isSpawning)
					yield return new WaitUntil(() => isSpawning);

				// Leaving the loop ends the coroutine, and spawning resumes only on the next level
				// start.
				if (spawnedInLvlCount >= Core.CustomConfig.MaxCurrencyPerLevel)
					break;

				if (timeToSpawnNext <= 0)
				{
					Spawn();
					spawnedInLvlCount += 1;
					// A new random interval is drawn after every spawn.
					timeToSpawnNext = Core.CustomConfig.SoftCurrentSpawnInterval.Randomize();
				}
				else
				{
					// Uses scaled time, so a zero timeScale also holds the countdown, unlike the
					// pickup's own lifetime.
					timeToSpawnNext -= Time.deltaTime;
				}

				yield return null;
			}
		}

		private void Spawn()
		{
			var col = PlanesSingleton<ObjectPool.ObjectPool>.Instance.Spawn<Collectible>(collectible.gameObject);
			col.transform.position = GetPointToSpawn();
		}

		private Vector3 GetPointToSpawn()
		{
			var pointToSpawn = ScreenBounds.GetPointInside(boundsOffset);
			
			// A point closer than 2 world units to any aircraft in the air is discarded and
			// redrawn through recursion, with no limit on retries.
			if (Core.Game.ATC.AircraftsInAir.Any(x =>
				    Vector2.Distance(pointToSpawn, x.transform.position) < 2.0f))
				pointToSpawn = GetPointToSpawn();
			return pointToSpawn;
		}

		private void OnDestroy()
		{
			if (PlanesSingleton<Core>.Instance != null)
			{
				Core.Game.onLevelStarted -= StartSpawning;
				Core.Game.onLevelFinished -= StopSpawning;
				Core.Game.onLevelFailed -= StopSpawning;
			}
		}
	}
}
