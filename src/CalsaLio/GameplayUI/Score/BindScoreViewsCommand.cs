/*
 * Pairs the current-score and best-score views with their mediators, both of which share the
 * visibility rules of ScoreVisibilityMediator.
 */
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.Score
{
    public class BindScoreViewsCommand : HBindCommand
    {
        public override void Execute()
        {
            mediationBinder.BindView<CurrentScoreView>().ToMediator<CurrentScoreMediator>();
            mediationBinder.BindView<GameplayBestScoreView>().ToMediator<GameplayBestScoreMediator>();
        }
    }
}
