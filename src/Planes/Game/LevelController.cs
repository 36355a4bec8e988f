/*
 * Builds and tears down the playable level from the saved progress index. Level tuning comes from
 * Core.LevelDataAsset and the environment layout from Core.LevelsAsset, both looked up by the
 * index in PlanesSave, and Core.LevelSpawner places the layout. Each load replaces LvlData and
 * NextLvlData and then raises OnLevelUpdate. Moving on takes two steps: IncrementLevel advances
 * and stores the save, and LoadNextLevel then rebuilds from it.
 */
using Planes.Levels;
using System;
using CalsaLio.API;
using Planes.CoreModules;
using Planes.Save;
using UnityEngine;

namespace Planes.Game
{
    public class LevelController
    {
        /// <summary>
        /// Raised with the freshly loaded LvlData at the end of every current or tutorial load.
        /// </summary>
        public Action<LevelData> OnLevelUpdate;

        public LevelData LvlData { get; private set; }
        public LevelData NextLvlData { get; private set; }

        private LevelData GetCurrentLevelData()
        {
            var currentLvlIdx = HApi.Gameplay.GetCustomSave<PlanesSave>().CurrentLevelIndex;
            return Core.LevelDataAsset.GetDataByIdx(currentLvlIdx);
        }
        private LevelData GetNextLevelData()
        {
            // One past the saved index; LevelDataAsset clamps it to its last row, so this still
            // resolves on the final configured level.
            var nextLvlIdx = HApi.Gameplay.GetCustomSave<PlanesSave>().CurrentLevelIndex + 1;
            return Core.LevelDataAsset.GetDataByIdx(nextLvlIdx);
        }

        /// <summary>
        /// Does not change the index itself; it reloads whatever index the save holds, so
        /// IncrementLevel must run first to advance.
        /// </summary>
        public void LoadNextLevel()
        {
            Destroylevel();
            LoadCurrentLevel();
        }

        private void Destroylevel()
        {
            Core.LevelSpawner.DestroyLevel();
            DespawnAircrafts();
        }
        private static void DespawnAircrafts()
        {
            // Counting down keeps the loop valid if Despawn removes the aircraft from
            // AircraftsInAir.
            for (var index = Core.Game.ATC.AircraftsInAirCount - 1; index >= 0; index--)
            {
                Core.Game.ATC.AircraftsInAir[index].Despawn();
            }
        }

        public static void IncrementLevel()
        {
            var save = HApi.Gameplay.GetCustomSave<PlanesSave>();
            save.CurrentLevelIndex++;
            HApi.Gameplay.SetCustomSave(save);
            HApi.Gameplay.SetCurrentLevel(save.CurrentLevelIndex);
        }

        public void RestartLevel()
        {
            Destroylevel();
            DespawnAircrafts();
            LoadCurrentLevel();
        }

        public void LoadCurrentLevel()
        {
            LvlData = GetCurrentLevelData();
            NextLvlData = GetNextLevelData();
            LoadLevel(HApi.Gameplay.GetCustomSave<PlanesSave>().CurrentLevelIndex, LvlData.EnvironmentType);
            OnLevelUpdate?.Invoke(LvlData);
        }

        public void RestartTutorial()
        {
            Destroylevel();
            DespawnAircrafts();
            LoadTutorialLevel();
        }

        public void LoadTutorialLevel()
        {
            SendTutorialLoadedEvent();
            LvlData = GetCurrentLevelData();
            NextLvlData = GetNextLevelData();
            // The layout comes from the tutorial's level index, while the tuning still comes from
            // the saved index.
            LoadLevel(Core.Tutorial.GetTutorialLevel(), LvlData.EnvironmentType);
            OnLevelUpdate?.Invoke(LvlData);

        }

        private void SendTutorialLoadedEvent()
        {
            HApi.Utils.SendAnalyticsEvent($"planes_start_level0");
        }

        private void LoadLevel(int levelidx, EnvironmentType envtype)
        {
            var env = Core.LevelsAsset.GetLevel(levelidx);
            LoadLevel(env, envtype);
        }

        private void LoadLevel(LevelEnvironmentData level, EnvironmentType envtype)
        {
            Core.LevelSpawner.SetupLevel(level, envtype);
        }
    }
}
