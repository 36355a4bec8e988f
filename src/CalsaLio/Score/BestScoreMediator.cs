/*
 * Keeps a best-score view in sync: it shows the current best when registered, updates on each
 * best-score change, and unsubscribes when removed.
 */
using CalsaLio.Strange;

namespace CalsaLio.Score
{
    public class BestScoreMediator : HMediator<BestScoreView>
    {
        [Inject]
        private IScoreModel score;
        
        public override void OnRegister()
        {
            score.OnBestScoreChange.AddListener(View.SetScore);
            View.SetScore(score.BestScore);
        }

        public override void OnRemove()
        {
            score.OnBestScoreChange.RemoveListener(View.SetScore);
        }
    }
}
