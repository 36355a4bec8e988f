/*
 * Turns letter-quest signals into analytics events and tracks which screen state was active before
 * the letters timer took over. Init must run first: it calls the base Init, loads the letter-quest
 * config, and subscribes every handler. Each event goes through LogAnalytics, which always sets
 * ST1 to "bonus" and attaches either word progress or speed-up progress. The inherited State value
 * is shared between the timer and button handlers, with preTimerStateCache holding the state to
 * restore. Bonus collection is passed on to the customization analytics model instead.
 */
using CalsaLio.Config;
using CalsaLio.Economy.Bonuses.RetentionBonus.Data;
using CalsaLio.LetterCollection.API;
using CalsaLio.LetterCollection.API.Signals;
using CalsaLio.LetterCollection.API.Signals.UI;
using JetBrains.Annotations;
using UnityEngine;

namespace CalsaLio.Analytics.Models
{
    [UsedImplicitly]
    public class LetterQuestAnalyticsModel : GameStateAnalyticsModel
    {
        [Inject] private IConfigService configService;
        [Inject] private ILetterQuestModel lettersModel;
        [Inject] private AnalyticsEventFactory factory;
        [Inject] private IAnalyticsService analytics;
        [Inject] private CustomizationAnalyticsModel customizationAnalytics;
        [Inject] private OnLettersTimerShowSignal onLetterTimerShow;
        [Inject] private OnLettersContainerShowSignal onLettersContainerShow;
        [Inject] private OnSpeedItUpExecutedSignal onSpeedItUp;
        [Inject] private OnFreeLetterExecutedSignal onFreeLetter;
        [Inject] private OnLettersButtonClickSignal onLetterButtonCLicked;
        [Inject] private OnLettersBonusCollectedSignal onLetterBonusCollected;

        /// <summary>
        /// Loaded in Init. SpeedUpStepsToComplete reads it, so any event logged while no word is
        /// active before Init would fail.
        /// </summary>
        private LetterQuestConfig letterConfig;

        /// <summary>
        /// The State that was in effect before the timer screen replaced it with "letters_timer".
        /// It is restored when the letters button is clicked or when the timer is shown again.
        /// </summary>
        private string preTimerStateCache;
        /// <summary>
        /// Number of speed-ups needed to skip the whole timer, rounded up. For example, 30 percent
        /// per skip gives 100/30 = 3.33, which becomes 4 steps; 25 percent gives exactly 4.
        /// </summary>
        private int SpeedUpStepsToComplete => Mathf.CeilToInt(100f / letterConfig.WordInfo.PercentOfTimeToSkip);

        public override void Init()
        {
            base.Init();

            letterConfig = configService.GetConfig<LetterQuestConfig>();
            onLetterTimerShow.AddListener(OnTimerShowHandler);
            onLettersContainerShow.AddListener(OnLettersShowHandler);
            onSpeedItUp.AddListener(LogLettersSpeedUpFinished);
            onFreeLetter.AddListener(LogFreeLetterFinished);
            onLetterButtonCLicked.AddListener(OnLetterButtonClickHandler);
            onLetterBonusCollected.AddListener(LogCustomizationUnlocked);
        }

        /// <summary>
        /// Builds one event with ST1 fixed to "bonus". ST2 and ST3 are set only when they are not
        /// null. The extra parameters depend on the word state: while a word is active, collecting
        /// "AP" of "APPLE" sends letters_collected 2 and word_length 5; otherwise it sends the
        /// timer boost count against the steps needed.
        /// </summary>
        public void LogAnalytics(string name, string st2 = null, string st3 = null)
        {
            var analyticsEvent =
                factory
                    .CreateEvent(name)
                    .ST1(AnalyticsCategory.BONUS);
            if (st2 != null) analyticsEvent.ST2(st2);
            if (st3 != null) analyticsEvent.ST3(st3);
            
            if (lettersModel.WordData.IsWordActive)
            {
                analyticsEvent
                    .Parameter(AnalyticsCategory.Bonus.LettersGame.Params.LETTERS_COLLECTED, lettersModel.WordData.CollectedString.Length)
                    .Parameter(AnalyticsCategory.Bonus.LettersGame.Params.WORD_LENGHT, lettersModel.WordData.CurrentWord.Length);
            }
            else
            {
                analyticsEvent
                    .Parameter(AnalyticsCategory.Bonus.LettersGame.Params.SPEEDUP_STEPS_COMPLETED, lettersModel.WordData.TimerBoostCount)
                    .Parameter(AnalyticsCategory.Bonus.LettersGame.Params.SPEEDUP_STEPS_TO_COMPLETE, SpeedUpStepsToComplete);
            }

            analytics.LogEvent(analyticsEvent);
        }

        private void OnTimerShowHandler()
        {
            // If the timer was already showing, the cached state is put back first. The logged
            // state and the new cache then name the screen beneath the timer, never
            // "letters_timer" itself. For example, from "menu" two shows in a row both log
            // "menu".
            if (State == AnalyticsValue.LetterGameState.LETTERS_TIMER)
                State = preTimerStateCache;

            LogWindowAnalytics(AnalyticsCategory.Bonus.LettersGame.LETTERS_TIMER_SHOW, State);

            // Cache first, then overwrite, so the click handler can restore the earlier screen.
            preTimerStateCache = State;
            State = AnalyticsValue.LetterGameState.LETTERS_TIMER;
        }

        private void OnLetterButtonClickHandler()
        {
            // Leaving the timer through the letters button restores the earlier state without
            // logging anything.
            if (State == AnalyticsValue.LetterGameState.LETTERS_TIMER)
                State = preTimerStateCache;
        }

        private void OnLettersShowHandler()
        {
            // Logs the current State as ST3, which may still be "letters_timer" if the timer was
            // never dismissed.
            LogWindowAnalytics(AnalyticsCategory.Bonus.LettersGame.LETTERS_SCREEN_SHOW, State);
        }

        private void LogLettersSpeedUpFinished()
        {
            LogAnalytics(AnalyticsCategory.Bonus.LettersGame.LETTERS_SPEEDUP_FINISHED, null, null);
        }

        private void LogFreeLetterFinished()
        {
            LogAnalytics(AnalyticsCategory.Bonus.LettersGame.FREE_LETTER_FINISHED, null, null);
        }

        private void LogWindowAnalytics(string name, string state)
        {
            // The window state always goes into ST3 and ST2 stays unset.
            LogAnalytics(name, null, state);
        }

        private void LogCustomizationUnlocked(IBonusData bonusData)
        {
            // Only item bonuses carry a customization ID; any other bonus type is ignored.
            if (bonusData is ItemBonusData itemBonusData)
                customizationAnalytics.LogPresetUnlocked(itemBonusData.customizationID, AnalyticsCategory.BONUS, AnalyticsCategory.Bonus.LETTERS_GAME);
        }
    }
}
