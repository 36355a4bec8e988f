/*
 * Decides, each time the command runs on game end, whether to show the rate window, using a stored
 * first-display flag and the game count at the last display. Once the rater model is rated,
 * nothing is shown. On Android the window is created and shown, and both stored values are
 * updated, so the next show waits for more games. On iPhone the async loader is shown instead and
 * the stored values stay as they were, so the same check can pass again after the next game.
 */
using CalsaLio.AsyncLoader;
using CalsaLio.Config;
using CalsaLio.GameplayUI.Rater.API;
using CalsaLio.GameplayUI.Rater.Implementation;
using CalsaLio.Score;
using CalsaLio.Statistics.API;
using CalsaLio.Strange;
using CalsaLio.Utils;
using CalsaLio.Utils.PlayerPrefs;
using CalsaLio.Windows.Factory;
using UnityEngine;

namespace CalsaLio.Rate.Implementation
{
    public class ShowRateWindowCommand : HCommand
    {
        [Inject]
        private ILifetimeStatistics lifetimeStatistics;
        [Inject]
        private IConfigService configService;
        [Inject]
        private IScoreModel score;
        [Inject]
        private IRaterModel raterModel;
        [Inject]
        private WindowFactory   windowFactory;
        [Inject]
        private IAsyncLoaderModel asyncLoader;

        /// <summary>
        /// Keyed values with defaults true and 0. SheduleNextShow overwrites both only after a
        /// window has actually been shown.
        /// </summary>
        private readonly BoolPP isFirstDisplay                   = new BoolPP("CalsaLio.Rate.isFirstDisplay",         true);
        private readonly IntPP  gamesCountAtLastDisplay          = new IntPP("CalsaLio.Rate.gamesCountAtLastDisplay", 0);

        public override void Execute()
        {
            if (CanShow())
            {
                bool wasDisplayed = TryShowWindow();
                if (wasDisplayed)
                {
                    SheduleNextShow();
                }
            }
        }

        private void SheduleNextShow()
        {
            isFirstDisplay.Value = false;
            gamesCountAtLastDisplay.Value = lifetimeStatistics.GamesPlayed;
        }

        private bool CanShow()
        {
            if (raterModel.IsRated) { return false; }
            RaterConfig.Window config = configService.GetConfig<RaterConfig>().WindowConfig;
            // The first display depends only on the game count. Example: with BeforeFirstShow at
            // 3, the window first appears once GamesPlayed reaches 4.
            if (isFirstDisplay)
            {
                return lifetimeStatistics.GamesPlayed > config.BeforeFirstShow;
            }

            return AchievedMinScore(config) && PlayedMinGames(config);
        }

        private bool PlayedMinGames(RaterConfig.Window config)
        {
            // Example: last shown at 10 games with GamesBetweenNextShow at 5, the check passes
            // from 16 games onward.
            return lifetimeStatistics.GamesPlayed > gamesCountAtLastDisplay + config.GamesBetweenNextShow;
        }

        private bool AchievedMinScore(RaterConfig.Window config)
        {
            // Example: best 200 and portion 0.5 need a current score of at least 100. With a best
            // of 0, any current score of 0 or more passes.
            return score.CurrentScore >= score.BestScore * config.MinScorePortionForNextShow;
        }

        private bool TryShowWindow()
        {
            if (ApplicationUtil.Platform == RuntimePlatform.Android)
            {
                windowFactory.CreateWindow<RateWindow>().Show();
                return true;
            }
            if(ApplicationUtil.Platform == RuntimePlatform.IPhonePlayer)
            {
                // The iPhone branch still returns false, so the stored schedule is not advanced.
                asyncLoader.TryShow(false);
            }

            return false;
        }
    }
}
