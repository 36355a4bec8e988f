/*
 * Best score view used during gameplay; it inherits all behaviour from BestScoreView.
 */
using CalsaLio.Score;

namespace CalsaLio.GameplayUI.Score
{
    public class GameplayBestScoreView : BestScoreView
    {

    }
}
