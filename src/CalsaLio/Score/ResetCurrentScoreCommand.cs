/*
 * Sets the current score to zero, and the assignment also dispatches the current-score change
 * signal.
 */
using CalsaLio.Strange;

namespace CalsaLio.Score
{
    public class ResetCurrentScoreCommand : HCommand
    {
        [Inject]
        private IScoreModel score;
        
        public override void Execute()
        {
            score.CurrentScore = 0;
        }
    }
}
