using CalsaLio.Analytics.Mediators.Base;
using CalsaLio.Analytics.Models;
using CalsaLio.LetterCollection.API;
using CalsaLio.LetterCollection.Implementation.View;
using UnityEngine;

namespace CalsaLio.Analytics.Mediators.LetterQuest
{
    /// <summary>
    /// The close event name depends on the state the window is in when it closes: letters or timer.
    /// </summary>
    public class LettersWindowAnalyticsMediator : WindowAnalyticsMediatorBase<LettersWindow>
    {
        [Inject]
        private LetterQuestAnalyticsModel lettersAnalyticsModel = null;

        protected override void LogCloseEvent()
        {
            var eventName = View.State == LettersWindowState.Letters
                ? AnalyticsCategory.Bonus.LettersGame.LETTERS_SCREEN_CLOSED
                : AnalyticsCategory.Bonus.LettersGame.LETTERS_TIMER_CLOSED;
            lettersAnalyticsModel.LogAnalytics(eventName);
        }
    }
}
