/*
 * Stores the letter quest's current word, collected letters, next-word countdown, timer boost
 * count and previously claimed words in player prefs, so progress survives restarts. A word is
 * claimable once the collected string is at least as long as the word. Claiming records the word,
 * clears it and starts the next-word countdown. Refresh then picks a new word and resets progress
 * and boosts. The countdown is kept as an absolute timestamp, so time keeps passing while the game
 * is closed.
 */
using CalsaLio.LetterCollection.API;
using CalsaLio.LetterCollection.Implementation.Config;
using CalsaLio.Utils;
using CalsaLio.Utils.Extensions;
using CalsaLio.Utils.PlayerPrefs;
using System;
using UnityEngine;

namespace CalsaLio.LetterCollection.Implementation {
    public class WordData : IWordData {
        private const string KEY_BASE = "CalsaLio.Development.Letters.WordData.";


        /// <summary>
        /// Seconds left until the stored timestamp, never negative. Setting it stores now plus the
        /// given seconds.
        /// </summary>
        public int TimeUntil {
            get {
                var secondsLeft = (int) (nextWordTimestamp.Value - DateTime.Now.ToTimestamp());

                return Mathf.Max(0, secondsLeft);
            }
            set {
                var time = DateTime.Now.AddSeconds(value);
                nextWordTimestamp.Value = time.ToTimestamp();
            }
        }

        public string CurrentWord {
            get { return currentWordPP.Value; }
            set {
                // Changing to a different word wipes the collected letters first, so progress
                // never carries over between words.
                if (!value.Equals(currentWordPP.Value)) {
                    CollectedString = string.Empty;
                }

                currentWordPP.Value = value;
            }
        }

        public string CollectedString {
            get { return collectedStringPP.Value; }
            set { collectedStringPP.Value = value; }
        }

        /// <summary>
        /// Fraction of the wait already passed. With NextWordTime 3600 and 900 seconds left, (3600
        /// - 900) / 3600 = 0.75.
        /// </summary>
        public float LoadingProgress => (float) (letterConfig.WordInfo.NextWordTime - TimeUntil) / letterConfig.WordInfo.NextWordTime;

        public bool IsClaimAvailable =>
            !CollectedString.IsNullOrEmpty() &&
            !(CollectedString.Length < CurrentWord.Length);

        public bool IsTimerBoostEnabled => wordTimerBoostCount.Value < letterConfig.WordInfo.WordTimerBoostCountLimit;

        public int TimerBoostCount {
            get { return wordTimerBoostCount.Value; }
            set { wordTimerBoostCount.Value = value; }
        }

        public bool IsWordActive => !CurrentWord.IsNullOrEmpty();


        private readonly LetterQuestConfig letterConfig;
        private readonly LetterQuestSharedConfig sharedConfig;

        private readonly StringPP currentWordPP = new StringPP(KEY_BASE + "currentWord", null);
        private readonly StringPP collectedStringPP = new StringPP(KEY_BASE + "collectedString", null);
        private readonly LongPP nextWordTimestamp = new LongPP(KEY_BASE + nameof(nextWordTimestamp), 0);
        private readonly IntPP wordTimerBoostCount = new IntPP(KEY_BASE + nameof(wordTimerBoostCount), 0);
        private readonly StringArrayPP collectedWords = new StringArrayPP(KEY_BASE + "collectedWord", '\n');

        public WordData(LetterQuestConfig letterConfig, LetterQuestSharedConfig sharedConfig) {
            this.letterConfig = letterConfig;
            this.sharedConfig = sharedConfig;

            // A timer that has run out, or was never stored (timestamp 0), restarts at
            // FirstWordTime.
            TimeUntil = TimeUntil == 0 ? letterConfig.WordInfo.FirstWordTime : TimeUntil;
        }


        public bool TryClaimWord() {
            var isClaimed = IsClaimAvailable;
            if (isClaimed) {
                UpdateCollectedWords(CurrentWord);
                CurrentWord = string.Empty;
                TimeUntil = letterConfig.WordInfo.NextWordTime;
            }

            return isClaimed;
        }

        public void Refresh() {
            var word = sharedConfig.GetRandomWord(collectedWords.Value);
            CurrentWord = word;
            CollectedString = string.Empty;
            TimerBoostCount = 0;
        }

        public void SkipWordTime() {
            if (IsTimerBoostEnabled) {
                // Removes a share of the full wait; NextWordTime 3600 at 25 percent takes 900
                // seconds off. A result below zero reads back as 0.
                TimeUntil -= (int) (letterConfig.WordInfo.NextWordTime * letterConfig.WordInfo.PercentOfTimeToSkip / 100f);
                TimerBoostCount++;
            }
        }


        private void UpdateCollectedWords(string collectedWord) {
            // When the stored list already holds WordPool.Length - 1 words, it is cleared instead
            // of adding the claimed word. With a pool of 5, the fifth claim empties the list.
            if (collectedWords.Value != null && collectedWords.Value.Length >= sharedConfig.WordPool.Length - 1) {
                collectedWords.Clear();
                return;
            }

            collectedWords.Add(collectedWord);
        }
    }
}
