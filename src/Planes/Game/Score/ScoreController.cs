/*
 * Tracks the score of the running level and a total across levels. Add and Reset change the level
 * score and report it against the level's landing target. UpdateOverall folds the level score into
 * the total, adding LevelBonus when the level was completed, then pushes the total to the platform
 * API and writes it to PlanesSave. LoadSave restores the total from the save.
 */
using System;
using CalsaLio.API;
using Planes.CoreModules;
using Planes.Save;

namespace Planes.Game.Score
{
    public class ScoreController
    {
        public event Action<int, int> OnLevelScoreUpdate;
        public event Action<int> OnTotalScoreUpdate;

        /// <summary>
        /// Static so it can be read without an instance; reset at each level start and Gameplay load.
        /// </summary>
        public static int LevelScore { get; private set; }
        private int overallScore;

        public void Reset()
        {
            LevelScore = 0;
            UpdateScore();
        }

        public void Add()
        {
            LevelScore++;
            UpdateScore();
        }

        public void UpdateScore()
        {
            OnLevelScoreUpdate?.Invoke(LevelScore, Core.Game.LevelController.LvlData.AircraftsToLandCount);
        }

        public void UpdateOverall(bool isLvlCompleted = true)
        {
            if (isLvlCompleted)
            {
                // A completed level with LevelBonus 5 and LevelScore 6 adds 11 to the total.
                overallScore += Core.Game.LevelController.LvlData.LevelBonus + LevelScore;
            }
            else
            {
                overallScore += LevelScore;
            }
            OnTotalScoreUpdate?.Invoke(overallScore);
            HApi.Gameplay.SetCurrentScore(overallScore);
            HApi.Gameplay.UpdateBestScore();
            Save();
        }

        private void Save()
        {
            var save = HApi.Gameplay.GetCustomSave<PlanesSave>();
            save.OverallScore = overallScore;
            HApi.Gameplay.SetCustomSave(save);
        }

        public void LoadSave()
        {
            var save = HApi.Gameplay.GetCustomSave<PlanesSave>();
            // Only the total event fires here; the level score event waits for Reset or Add.
            LevelScore = 0;
            overallScore = save.OverallScore;
            OnTotalScoreUpdate?.Invoke(overallScore);
        }

    }
}
