/*
 * Logs letters button clicks and shows through LetterQuestAnalyticsModel, tagging both with the
 * current game state. Clicks go through the base class, with St3 overridden to return the state.
 * Shows are caught by a handler added in OnRegister and removed in OnRemove.
 */
using CalsaLio.Analytics.Models;
using CalsaLio.LetterCollection.Implementation.View.Buttons;

namespace CalsaLio.Analytics.Mediators.LetterQuest
{
    public class LettersButtonAnalyticsMediator : LetterButtonAnalyticsMediatorBase<LettersButton>
    {
        [Inject]
        private GameStateAnalyticsModel gameStateAnalytics = null;

        protected override string OnClickEventName
        {
            get { return AnalyticsCategory.Bonus.LettersGame.LETTERS_BUTTON_CLICKED; }
        }

        /// <summary>
        /// Evaluated on each click, so the logged state is the one current at that click.
        /// </summary>
        protected override string St3
        {
            get { return gameStateAnalytics.State; }
        }

        public override void OnRegister()
        {
            base.OnRegister();
            View.OnShow += OnButtonShown;
        }

        public override void OnRemove()
        {
            base.OnRemove();
            View.OnShow -= OnButtonShown;
        }

        /// <summary>
        /// Show events are logged on every show, with no dedupe.
        /// </summary>
        private void OnButtonShown()
        {
            lettersAnalytics.LogAnalytics(AnalyticsCategory.Bonus.LettersGame.LETTERS_BUTTON_SHOW, null, gameStateAnalytics.State);
        }
    }
}
