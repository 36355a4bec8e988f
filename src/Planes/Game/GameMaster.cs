/*
 * Runs a level's lifecycle. Start loads the saved level, or the tutorial, and Begin then spawns
 * aircraft on a coroutine or hands control to the tutorial. Each landing adds to the score until
 * the level's target is reached, and a collision stops all aircraft and reports a loss. Progress
 * goes through LevelController, the score controller and the framework's HApi.Gameplay calls.
 * Shared state is the spawn count, the pause flag and the static count of games lost in a row. A
 * level is always loaded before the framework's NewLevel call invokes Begin.
 */
using CalsaLio.API;
using CalsaLio.Core;
using CalsaLio.Core.Signals;
using CalsaLio.Strange;

using Planes.CoreModules;

using Planes.Game.Aircrafts;
using Planes.Game.Score;
using Planes.Levels;

using Planes.Map;

using Planes.Save;

using Planes.Sound;
using Planes.Utilities;

using System.Collections;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Rendering;

using static Planes.Utilities.DevUtils;

namespace Planes.Game
{
    public class GameMaster : MonoBehaviour
    {
        private AirTrafficControll airTrafficControll;

        /// <summary>
        /// Created on first access.
        /// </summary>
        public AirTrafficControll ATC => airTrafficControll ?? (airTrafficControll = new AirTrafficControll());

        [SerializeField] private PlanesSpawner spawner;

        public LevelController LevelController { get; private set; }

        /// <summary>
        /// Read from the save on every access, so finishing the tutorial changes the next branch
        /// immediately.
        /// </summary>
        private bool IsTutorialCompleted
            => HApi.Gameplay.GetCustomSave<PlanesSave>().IsTutorialCompleted;

        private bool isGameplayPaused;
        public bool isGodMode;

        /// <summary>
        /// Counts aircraft spawned in the current level. Reset on load, and lowered by
        /// ContinueGame.
        /// </summary>
        private int aircraftSpawned;

        public UnityAction onLevelFinished;
        public UnityAction onLevelStarted;
        public UnityAction onLevelFailed;

        /// <summary>
        /// Static, so the count outlives any single GameMaster. OnLevelFailed raises it and
        /// FinishLevel clears it.
        /// </summary>
        public static int GamesLostInrow = 0;

        private void Awake()
        {
            // Listens for the framework's game-end signal to count losses. OnDestroy removes the
            // listener.
            HContext.GetContext<CoreContext>()
                .injectionBinder
                .GetInstance<GameEndSignal>().AddListener(OnLevelFailed);

            var pauseListener = gameObject.GetOrAddComponent<PauseListener>();

            // Keeps the pause flag in step with the pause listener, so the spawn loop adds no
            // aircraft while paused.
            pauseListener.AddPauseAction(x => isGameplayPaused = x);

            Core.OnFirstGameStart += OnFirstUserExperience;

            LevelController = new LevelController();
        }

        private void OnFirstUserExperience()
        {
            if(Core.CustomConfig.IsMapEnabled)
                PlanesSingleton<TravelMap>.Instance.ShowFirstUserExperience();
        }

        private void Start()
        {
            // Passes the saved level index to the framework before anything is loaded.
            HApi.Gameplay.SetCurrentLevel(HApi.Gameplay.GetCustomSave<PlanesSave>().CurrentLevelIndex);

            if (IsTutorialCompleted)
                LevelController.LoadCurrentLevel();
            else
                LevelController.LoadTutorialLevel();
        }

        public void Begin()
        {
            // Invoked without a null check, so a listener must be attached before Begin runs.
            onLevelStarted.Invoke();

            if (IsTutorialCompleted)
                StartCoroutine(Spawn());
            else
                Core.Tutorial.Begin(spawner);

            Core.Score.UpdateScore();
        }

        public void MoveToNextLevel()
        {
            EnvironmentType envTypeCurrLevel = LevelController.LvlData.EnvironmentType;
            EnvironmentType envTypeNextLevel = LevelController.NextLvlData.EnvironmentType;

            // Map travel happens only when the next level has a different environment and the map
            // is enabled. Travel returns the new pin index, which is written back to the save. The
            // load and notify steps are handed to the map as callbacks.
            if (envTypeCurrLevel != envTypeNextLevel && Core.CustomConfig.IsMapEnabled)
            {
                var save = HApi.Gameplay.GetCustomSave<PlanesSave>();

                save.CurrentMapPinIndex = PlanesSingleton<TravelMap>.Instance.Travel
                    (save.CurrentMapPinIndex, envTypeNextLevel, LoadNextLevel, NotifyFrameworkNextLevelIsReady);

                HApi.Gameplay.SetCustomSave(save);
            }
            else
            {
                // Loads before notifying, so Begin, reached through NewLevel, starts on the new
                // level's data.
                LoadNextLevel();
                NotifyFrameworkNextLevelIsReady();
            }
        }

        private void NotifyFrameworkNextLevelIsReady()
        {
            HApi.Gameplay.NewLevel(Begin);
        }

        public void SkipLevel()
        {
            LevelController.IncrementLevel();
            LoadNextLevel();
        }

        private void LoadNextLevel()
        {
            // Resets the spawn count so the new level's loop starts from zero.
            aircraftSpawned = 0;
            LevelController.LoadNextLevel();
            Core.Score.Reset();
        }

        private IEnumerator Spawn()
        {
            // Runs until gameplay ends or every aircraft of the level has spawned. While the air
            // is full or play is paused, it only waits a frame. For example, an interval of 2 s
            // with SpawnSpeed 0.8 waits 1.6 s after each spawn, plus one frame.
            while (PlanesSingleton<Core>.Instance.IsInGameplay && aircraftSpawned < LevelController.LvlData.AircraftsToLandCount)
            {
                if (ATC.AircraftsInAirCount < LevelController.LvlData.MaxPlanesInAir && !isGameplayPaused)
                {
                    spawner.SpawnOnRandomPosition();

                    aircraftSpawned++;

                    yield return new WaitForSeconds(Core.CustomConfig.SpawnInterval * LevelController.LvlData.SpawnSpeed);
                }

                yield return null;
            }
        }

        public void AircraftLanded()
        {
            Core.Score.Add();

            TryToFinishLevel();
        }

        private void TryToFinishLevel()
        {
            // Equality test, so the level finishes exactly when the score reaches the level's
            // landing count.
            if (ScoreController.LevelScore == LevelController.LvlData.AircraftsToLandCount)
            {
                if (IsTutorialCompleted)
                    FinishLevel();
                else
                    FinishTutorial();
            }
        }

        private void FinishTutorial()
        {
            Core.Tutorial.FinishTutorial();
            FinishLevel();
        }

        private void FinishLevel()
        {
            HApi.Gameplay.EndLevel();

            onLevelFinished.Invoke();

            GamesLostInrow = 0;

            LevelController.IncrementLevel();

            // Stops the spawn loop. Aircraft already in the air are then halted one by one.
            StopAllCoroutines();

            for (int i = 0; i < ATC.AircraftsInAir.Count; i++)
                ATC.AircraftsInAir[i].AutoPilot.StopMovement();
        }

        public void Collision(Collision2D collision)
        {
            GameOver();
        }

        private void GameOver()
        {
            // Returns early outside gameplay, so a second collision after a loss does not vibrate
            // or play the crash sound again.
            if (!PlanesSingleton<Core>.Instance.IsInGameplay)
                return;

            Handheld.Vibrate();

            StopAllCoroutines();

            for (int i = 0; i < ATC.AircraftsInAir.Count; i++)
                ATC.AircraftsInAir[i].AutoPilot.StopMovement();

            PlanesSingleton<SoundController>.Instance.PlaySound(SoundType.Crash);

            PlanesSingleton<Core>.Instance.LoseGame();
        }

        public void Continue()
        {
            for (int i = 0; i < ATC.AircraftsInAir.Count; i++)
                ATC.AircraftsInAir[i].AutoPilot.ResumeMovement();

            if (IsTutorialCompleted)
                ContinueGame();
            else
                Core.Tutorial.Continue();
        }

        private void ContinueGame()
        {
            // Removes the aircraft still flying from the spawn count. For example, 7 spawned with
            // 2 in air leaves 5, so the restarted loop may spawn 2 more before reaching the level
            // total.
            aircraftSpawned -= ATC.AircraftsInAirCount;
            LevelController.RestartLevel();
            Begin();
        }

        private void OnLevelFailed()
        {
            GamesLostInrow++;
            // Null-conditional, unlike the other level events, so a missing listener does not
            // throw here.
            onLevelFailed?.Invoke();
        }

        private void OnDestroy()
        {
            Core.OnFirstGameStart -= OnFirstUserExperience;
            
            CoreContext framework = HContext.GetContext<CoreContext>();

            // Skips removing the listener when the context lookup returns null.
            if(framework != null)
            {
                 framework
                .injectionBinder
                .GetInstance<GameEndSignal>().RemoveListener(OnLevelFailed);
            }
        }
    }
}
