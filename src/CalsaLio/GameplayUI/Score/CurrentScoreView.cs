/*
 * Formats an integer score with no decimals, so 42 is shown as "42", and writes it to the text.
 */
namespace CalsaLio.GameplayUI.Score
{
    public class CurrentScoreView : ScoreView
    {
        public void SetScore(int score)
        {
            SetText(score.ToString("0"));
        }
    }
}
