/*
 * Score text that shows or hides itself by switching its whole game object on or off.
 */
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.Score
{
    public class ScoreView : HText
    {
        public void Show()
        {
            gameObject.SetActive(true);
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }
    }
}
