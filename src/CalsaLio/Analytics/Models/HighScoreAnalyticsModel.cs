/*
 * Logs one event per best-score milestone reached, naming each event by appending the milestone to
 * a fixed prefix. The highest milestone logged is stored through IntPP under a fixed key, so each
 * milestone is logged once per stored value rather than once per session.
 */
using CalsaLio.Score;
using CalsaLio.Utils.PlayerPrefs;
using JetBrains.Annotations;

namespace CalsaLio.Analytics.Models
{
    [UsedImplicitly]
    public class HighScoreAnalyticsModel
    {
        private const string HIGHEST_SCORE_LOGGED_KEY = "CalsaLio.Analytics.Model.HighestScoreLogged";

        [Inject]
        private IAnalyticsService analytics = null;

        [Inject]
        private AnalyticsEventFactory factory = null;
        
        [Inject]
        private OnBestScoreChangeSignal onBestScoreChange = null;

        /// <summary>
        /// Must stay in ascending order, because the loop in OnBestScore stops at the first
        /// milestone above the new best.
        /// </summary>
        private readonly int[] highScoresToLog = new []{ 10, 25, 50, 75, 100, 150, 200, 250, 500, 1000 };
        private readonly IntPP highestScoreLogged = new IntPP(HIGHEST_SCORE_LOGGED_KEY, 0);

        public void Init()
        {
            onBestScoreChange.AddListener(OnBestScore);
        }

        private void OnBestScore(int newBestScore)
        {
            // For example, with 25 stored and a new best of 120, this logs 50, 75 and 100 and
            // leaves 100 stored. A best of 9 logs nothing, and a best of 10 with 10 stored logs
            // nothing.
            for (int i = 0; i < highScoresToLog.Length && highScoresToLog[i] <= newBestScore; i++)
            {
                int scoreToLog = highScoresToLog[i];
                if (scoreToLog > highestScoreLogged)
                {
                    LogHighScore(scoreToLog);
                }
            }
        }

        private void LogHighScore(int value)
        {
            analytics.LogEvent(factory.CreateEvent(AnalyticsCategory.Gameplay.HSCORE_ + value).ST1(AnalyticsCategory.GAMEPLAY));
            // Stored after each event, so within one call each milestone logged raises the bar for
            // the next.
            highestScoreLogged.Value = value;
        }
    }
}
