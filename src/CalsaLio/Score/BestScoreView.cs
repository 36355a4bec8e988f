/*
 * Formats a best score with a serialized pattern whose default is "Best {0:0}", so a score of 42
 * shows as Best 42.
 */
using CalsaLio.GameplayUI.Score;
using UnityEngine;

namespace CalsaLio.Score
{
    public class BestScoreView : ScoreView
    {
        [SerializeField]
        private string bestScorePattern = "Best {0:0}";

        public void SetScore(int score)
        {
            string text = string.Format(bestScorePattern, score);
            SetText(text);
        }
    }
}
