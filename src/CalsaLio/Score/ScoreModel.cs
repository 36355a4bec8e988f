/*
 * Keeps the current score in memory and the best score in player prefs under a fixed key,
 * dispatching a signal whenever either one is set. TryUpdateBestScore copies the current score to
 * the best only when it is strictly greater, and reports whether it did.
 */
using CalsaLio.Analytics;
using CalsaLio.Utils.PlayerPrefs;
using JetBrains.Annotations;
using UnityEngine;

namespace CalsaLio.Score
{
    [UsedImplicitly]
    public class ScoreModel : IScoreModel
    {
        private const string BEST_SCORE_KEY = "CalsaLio.Game.BestScore";

        [Inject]
        public OnCurrentScoreChangeSignal OnCurrentScoreChange { get; private set; }

        [Inject]
        public OnBestScoreChangeSignal OnBestScoreChange { get; private set; }

        private int currentScore;
        
        public int CurrentScore
        {
            get
            {
                return currentScore;
            }
            set
            {
                currentScore = value;
                // Dispatches on every assignment, even when the value is unchanged.
                OnCurrentScoreChange.Dispatch(value);
            }
        }

        public int BestScore
        {
            get
            {
                // Read from player prefs on every access, defaulting to 0 when no best has been
                // saved yet.
                return HPlayerPrefs.GetInt(BEST_SCORE_KEY, 0);
            }
            private set
            {
                HPlayerPrefs.SetInt(BEST_SCORE_KEY, value);
                OnBestScoreChange.Dispatch(value);
            }
        }

        public bool TryUpdateBestScore()
        {
            // Strictly greater is required. Example: current 150 with best 150 returns false,
            // writes nothing and dispatches no signal.
            if (CurrentScore > BestScore)
            {
                BestScore = CurrentScore;

                return true;
            }

            return false;
        }
    }
}
