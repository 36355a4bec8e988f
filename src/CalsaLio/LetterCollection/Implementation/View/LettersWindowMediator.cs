/*
 * Fills the letters window from the quest and bonus models and keeps it current. One full refresh
 * runs when the window is shown, when a letters bonus is collected and when a next word becomes
 * available. A collected letter refreshes only the header, the close button and the counter.
 * Update polls the model every frame to drive the countdown and fill bar while the timer is
 * visible.
 */
using CalsaLio.Economy.Bonuses.RetentionBonus.Data;
using CalsaLio.LetterCollection.API;
using CalsaLio.LetterCollection.API.Signals;
using CalsaLio.LetterCollection.API.Signals.UI;
using CalsaLio.LetterCollection.Implementation.Signals;
using CalsaLio.Strange;
using CalsaLio.Windows;
using System;
using UnityEngine;

namespace CalsaLio.LetterCollection.Implementation.View {
    public class LettersWindowMediator : HMediator<LettersWindow> {
        private const string NEXT_WORD_HEADER = "Next word in";
        private const string COLLECT_TO_UNLOCK = "Collect to unlock";
        private const string WORD_COMPLETE = "Word complete!";


        [Inject] private ILetterQuestModel lettersModel;
        [Inject] private ILettersBonusModel lettersBonusModel;
        [Inject] private OnLettersBonusCollectedSignal onLetterBonusCollected;
        [Inject] private OnNextWordAvailableSignal onNextWordAvailable;
        [Inject] private OnLettersContainerShowSignal onLettersContainerShow;
        [Inject] private OnLettersTimerShowSignal onLettersTimerShow;
        [Inject] private OnLetterCollectedSignal onLetterCollected;
        [Inject] private IWindowModel windowModel;


        public override void OnRegister() {
            base.OnRegister();

            View.OnWindowShow += OnWindowShowHandler;

            onLetterBonusCollected.AddListener(OnLetterBonusCollectedHandler);
            onNextWordAvailable.AddListener(OnNextWordHandler);
            onLetterCollected.AddListener(OnLetterCollectedHandler);
        }

        public override void OnRemove() {
            base.OnRemove();
            View.OnWindowShow -= OnWindowShowHandler;

            onLetterBonusCollected.RemoveListener(OnLetterBonusCollectedHandler);
            onNextWordAvailable.RemoveListener(OnNextWordHandler);
            onLetterCollected.RemoveListener(OnLetterCollectedHandler);
        }


        /// <summary>
        /// Full refresh. With the feature disabled, the window is hidden and nothing else is
        /// filled.
        /// </summary>
        private void OnWindowShowHandler() {
            if (!lettersModel.IsEnabled) {
                Hide();
                return;
            }

            View.LettersWidget.ShowWord(lettersModel.WordData.CollectedString, lettersModel.WordData.CurrentWord.Length);

            // An active word shows letters, otherwise the countdown. State must be set before the
            // signal dispatch and RefreshHeader below, since both branch on it.
            View.State = lettersModel.WordData.IsWordActive ? LettersWindowState.Letters : LettersWindowState.Timer;

            View.RewardImage.sprite = lettersBonusModel.GetCurrentIcon();

            // Only the soft currency bonus shows a text amount; for example, an Amount of 50
            // becomes "50". Other bonuses hide the text and leave it empty.
            var isSoftCurrency = lettersBonusModel.GetBonusData().ID.Equals(SoftCurrencyBonusData.CURRENCY_BONUS_ID);
            View.RewardText.gameObject.SetActive(isSoftCurrency);
            View.RewardText.text = isSoftCurrency ? lettersBonusModel.GetBonusData().Amount + string.Empty : string.Empty;

            if (View.State == LettersWindowState.Letters) {
                onLettersContainerShow.Dispatch();
            } else {
                onLettersTimerShow.Dispatch();
            }

            RefreshHeader();
        }

        private void Hide() {
            windowModel.Hide(View);
        }


        private void OnLetterBonusCollectedHandler(IBonusData bonusData) {
            OnWindowShowHandler();
        }

        private void OnNextWordHandler() {
            OnWindowShowHandler();
        }

        private void OnLetterCollectedHandler(char letter) {
            RefreshHeader();
        }

        /// <summary>
        /// Header text follows the state. In Letters it reads complete once the collected count
        /// reaches the word length, and the close button is hidden while a claim is available.
        /// </summary>
        private void RefreshHeader() {
            if (View.State == LettersWindowState.Timer) {
                View.HeaderText.text = NEXT_WORD_HEADER;
            }

            if (View.State == LettersWindowState.Letters) {
                View.HeaderText.text = lettersModel.WordData.IsClaimAvailable ? WORD_COMPLETE : COLLECT_TO_UNLOCK;
            }

            View.EnableCloseButton(!lettersModel.WordData.IsClaimAvailable);
            RefreshLettersCounter();
        }


        /// <summary>
        /// Runs every frame, but only writes while the timer is active in the hierarchy and
        /// WordData exists.
        /// </summary>
        private void Update() {
            if (View.Timer.isActiveAndEnabled && lettersModel.WordData != null) {
                View.Timer.SetTime(TimeSpan.FromSeconds(lettersModel.WordData.TimeUntil));
                View.FillImage.fillAmount = lettersModel.WordData.LoadingProgress;
            }
        }

        /// <summary>
        /// Shows collected over total; for example, 3 of 5 letters gives "3 / 5".
        /// </summary>
        private void RefreshLettersCounter() {
            View.CountText.text = $"{lettersModel.WordData.CollectedString.Length} / {lettersModel.WordData.CurrentWord.Length}";
        }
    }
}
