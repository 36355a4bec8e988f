/*
 * Keeps the current score text up to date and takes its visibility rules from the score entry of
 * the gameplay UI visibility config.
 */
using CalsaLio.GameplayUI.Config;
using CalsaLio.Score;

namespace CalsaLio.GameplayUI.Score
{
    public class CurrentScoreMediator : ScoreVisibilityMediator<CurrentScoreView>
    {
        [Inject]
        private IScoreModel score;
        
        public override void OnRegister()
        {
            base.OnRegister();
            
            score.OnCurrentScoreChange.AddListener(View.SetScore);

            // Writes the present value at registration instead of waiting for the next change
            // event.
            View.SetScore(score.CurrentScore);
        }

        protected override void OnConfigChanged(GameplayUIVisibilityConfig config)
        {
            // The base class calls this before applying the start visibility, so visibilityData
            // must be assigned here.
            visibilityData = config.ScoreVisibilityData;
        }

        public override void OnRemove()
        {
            base.OnRemove();
            
            score.OnCurrentScoreChange.RemoveListener(View.SetScore);
        }
    }
}
