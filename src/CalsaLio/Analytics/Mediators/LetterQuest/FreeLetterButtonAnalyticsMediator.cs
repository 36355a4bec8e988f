/*
 * Supplies only the free-letter-clicked event name. The base class logs it on click, and St3 is
 * left at its null default.
 */
using CalsaLio.LetterCollection.Implementation.View.Buttons;

namespace CalsaLio.Analytics.Mediators.LetterQuest
{
    public class FreeLetterButtonAnalyticsMediator : LetterButtonAnalyticsMediatorBase<FreeLetterButton>
    {
        protected override string OnClickEventName
        {
            get { return AnalyticsCategory.Bonus.LettersGame.FREE_LETTER_CLICKED; }
        }
    }
}
