/*
 * Base for letter quest button mediators. On click it passes the subclass's event name and St3 to
 * LetterQuestAnalyticsModel.LogAnalytics, with null as the second argument.
 */
using CalsaLio.Analytics.Mediators.Base;
using CalsaLio.Analytics.Models;
using CalsaLio.Strange;

namespace CalsaLio.Analytics.Mediators.LetterQuest
{
    public abstract class LetterButtonAnalyticsMediatorBase<T> : ButtonAnalyticsMediatorBase<T> where T : HButton
    {
        [Inject]
        protected LetterQuestAnalyticsModel lettersAnalytics = null;

        /// <summary>
        /// Null unless a subclass overrides it to add a third category.
        /// </summary>
        protected virtual string St3
        {
            get { return null; }
        }

        protected override void OnClick()
        {
            lettersAnalytics.LogAnalytics(OnClickEventName, null, St3);
        }

        protected abstract string OnClickEventName { get; }
    }
}
