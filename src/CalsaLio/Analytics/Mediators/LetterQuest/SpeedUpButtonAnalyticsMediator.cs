/*
 * Supplies only the speed-up-clicked event name. The base class logs it on click with no third
 * category.
 */
using CalsaLio.LetterCollection.Implementation.View.Buttons;

namespace CalsaLio.Analytics.Mediators.LetterQuest
{
    public class SpeedUpButtonAnalyticsMediator : LetterButtonAnalyticsMediatorBase<SpeedItUpButton>
    {
        protected override string OnClickEventName
        {
            get { return AnalyticsCategory.Bonus.LettersGame.LETTERS_SPEEDUP_CLICKED; }
        }
    }
}
