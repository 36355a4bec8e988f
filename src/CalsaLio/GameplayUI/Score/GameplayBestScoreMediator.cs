/*
 * Works like CurrentScoreMediator but for the best score. It shows the stored best at
 * registration, follows best-score changes, and uses the best-score visibility data from the
 * config.
 */
using CalsaLio.GameplayUI.Config;
using CalsaLio.Score;

namespace CalsaLio.GameplayUI.Score
{
    public class GameplayBestScoreMediator : ScoreVisibilityMediator<GameplayBestScoreView>
    {
        [Inject]
        private IScoreModel score;
        
        public override void OnRegister()
        {
            base.OnRegister();
            
            score.OnBestScoreChange.AddListener(View.SetScore);
            
            View.SetScore(score.BestScore);
        }

        protected override void OnConfigChanged(GameplayUIVisibilityConfig config)
        {
            // Assigned before the base class applies the start visibility, and again on each
            // config change.
            visibilityData = config.BestScoreVisibilityData;
        }
        
        public override void OnRemove()
        {
            base.OnRemove();
            
            score.OnBestScoreChange.RemoveListener(View.SetScore);
        }
    }
}
