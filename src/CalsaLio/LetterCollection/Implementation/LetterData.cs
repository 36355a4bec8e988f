using CalsaLio.LetterCollection.API;
using UnityEngine;

namespace CalsaLio.LetterCollection.Implementation {
    /// <summary>
    /// Letters of one gameplay: a timer between in-game letters, a cap per gameplay, and the
    /// free letters from ads for the current word.
    /// </summary>
    public class LetterData : ILetterData {
        private readonly LetterQuestConfig letterConfig;
        private readonly IWordData wordData;

        private float nextLetterTime;

        public LetterData(LetterQuestConfig letterConfig, IWordData wordData) {
            this.letterConfig = letterConfig;
            this.wordData = wordData;
            Refresh();
        }

        public bool IsFreeLetterAvailable =>
            IsNextLetterNeeded && FreeLettersCount < letterConfig.LettersInfo.LettersCountFromAd;

        public int FreeLettersCount { get; set; }

        /// <summary>
        /// Seconds of game time until the next in-game letter.
        /// </summary>
        public int TimeUntil {
            get { return Mathf.Max(0, Mathf.CeilToInt(nextLetterTime - Time.time)); }
            set { nextLetterTime = Time.time + value; }
        }

        /// <summary>
        /// Letters handed out since the last Refresh.
        /// </summary>
        public int Index { get; set; }

        public int LettersCountDuringGameplay { get; set; }

        private bool IsNextLetterNeeded => wordData.IsWordActive && !wordData.IsClaimAvailable;

        public bool IsGetAvailable(bool force) {
            return IsNextLetterNeeded && (force || TimeUntil == 0
                                          && LettersCountDuringGameplay < letterConfig.LettersInfo.MaxLettersPerGameplay);
        }

        public bool IsCollectionAvailable(char letter) {
            return IsNextLetterNeeded && wordData.CurrentWord[wordData.CollectedString.Length] == letter;
        }

        /// <summary>
        /// Starts a gameplay: no letters yet, and the first one after FirstLetterTime.
        /// </summary>
        public void Refresh() {
            Index = 0;
            LettersCountDuringGameplay = 0;
            TimeUntil = letterConfig.LettersInfo.FirstLetterTime;
        }
    }
}
