/*
 * Runs the daily letter quest's state. Init loads the three configs and builds WordData and
 * LetterData over them. It hooks LetterData.Refresh to the game start signal and starts a
 * real-time loop that picks a new word once the current one is inactive and its timer is at zero.
 * TryGetLetter hands out the next uncollected letter of the current word. CollectLetter appends
 * that letter to the collected string and dispatches it, and ClaimWord dispatches the claim signal
 * only when WordData accepts it. Init has to run before the other members are used, because they
 * read the configs and data objects it creates.
 */
using System.Collections;
using CalsaLio.Config;
using CalsaLio.Core.Signals;
using CalsaLio.LetterCollection.API;
using CalsaLio.LetterCollection.Implementation.Config;
using CalsaLio.LetterCollection.Implementation.Signals;
using CalsaLio.Utils;
using JetBrains.Annotations;
using UnityEngine;

namespace CalsaLio.LetterCollection.Implementation {
    /// <summary>
    /// The daily letter quest: letters of the current word are handed out in order, collected,
    /// and the finished word claimed; a new word comes when the word timer runs out.
    /// </summary>
    [UsedImplicitly]
    public class LetterQuestModel : ILetterQuestModel {
        /// <summary>
        /// Period of the word-timer loop in real seconds, so a new word can appear up to this long
        /// after its timer reaches zero.
        /// </summary>
        private const float TICK_SECONDS = 1f;

        [Inject] private IConfigService configService;
        [Inject] private OnLetterCollectedSignal onLetterCollected;
        [Inject] private OnWordClaimedSignal onWordClaimed;
        [Inject] private OnNextWordAvailableSignal onNextWordAvailable;
        [Inject] private GameStartSignal gameStart;

        private LetterQuestConfig letterConfig;
        private LetterQuestAssetsConfig assetsConfig;
        private WordData wordData;

        public bool IsEnabled => letterConfig.IsEnabled;
        public IWordData WordData => wordData;
        public ILetterData LetterData { get; private set; }
        public bool WasActivated { get; private set; }

        public void Init() {
            letterConfig = configService.GetConfig<LetterQuestConfig>();
            assetsConfig = configService.GetConfig<LetterQuestAssetsConfig>();
            wordData = new WordData(letterConfig, configService.GetConfig<LetterQuestSharedConfig>());
            // A fresh install has no word until the first word timer ends; an empty word means
            // "waiting", as the views read it.
            if (wordData.CurrentWord == null) {
                wordData.CurrentWord = string.Empty;
            }

            LetterData = new LetterData(letterConfig, wordData);
            // Every game start makes LetterData recompute its own state.
            gameStart.AddListener(LetterData.Refresh);
            // The loop is a while(true) with no exit, so it keeps polling for the rest of the
            // app's life.
            CoroutineManager.StartCoroutine(WatchWordTimer());
            WasActivated = true;
        }

        /// <summary>
        /// With force, the letter is returned without resetting the wait to NextLetterTime and
        /// without advancing Index, so a forced get does not use up a regular one. Whether force
        /// also loosens the availability check is decided inside IsGetAvailable.
        /// </summary>
        public bool TryGetLetter(out char letter, bool force = false) {
            letter = default(char);
            if (!LetterData.IsGetAvailable(force)) {
                return false;
            }

            // The letter after those already collected: for word "PLANE" with "PL" collected, the
            // length 2 picks 'A'. Getting a letter does not collect it, so the same letter comes
            // back until CollectLetter appends it.
            letter = wordData.CurrentWord[wordData.CollectedString.Length];
            if (!force) {
                LetterData.TimeUntil = letterConfig.LettersInfo.NextLetterTime;
                LetterData.Index++;
            }

            return true;
        }

        public void CollectLetter(char letter, bool ignoreGameplayCount = false) {
            if (!LetterData.IsCollectionAvailable(letter)) {
                return;
            }

            // Growing CollectedString is what moves TryGetLetter on to the next position of the
            // word.
            wordData.CollectedString += letter;
            // With ignoreGameplayCount the letter still joins the word but is left out of
            // LettersCountDuringGameplay.
            if (!ignoreGameplayCount) {
                LetterData.LettersCountDuringGameplay++;
            }

            onLetterCollected.Dispatch(letter);
        }

        public void ClaimWord() {
            // The signal fires only when TryClaimWord reports success, so a claim WordData rejects
            // raises nothing.
            if (wordData.TryClaimWord()) {
                onWordClaimed.Dispatch();
            }
        }

        /// <summary>
        /// Goes through the non-forced TryGetLetter, so producing this object also resets the
        /// letter wait and advances Index; the letter is not collected here.
        /// </summary>
        public bool TryGetLetterGameObject(out GameObject letterGameObject, Transform parent = null) {
            letterGameObject = null;
            if (!TryGetLetter(out char letter)) {
                return false;
            }

            // With parent null, Unity places the new object at the scene root.
            var asset = Object.Instantiate(assetsConfig.LetterGameAsset, parent);
            asset.Letter = letter;
            asset.BackgroundColor = assetsConfig.LetterVisualisation.CollectedBackground;
            letterGameObject = asset.gameObject;
            return true;
        }

        private IEnumerator WatchWordTimer() {
            while (true) {
                // Both must hold: the word is no longer active and TimeUntil equals zero.
                // Resetting FreeLettersCount afterwards gives each new word its own free letters
                // instead of carrying over the last word's count.
                if (!wordData.IsWordActive && wordData.TimeUntil == 0) {
                    wordData.Refresh();
                    LetterData.FreeLettersCount = 0;
                    onNextWordAvailable.Dispatch();
                }

                yield return new WaitForSecondsRealtime(TICK_SECONDS);
            }
        }
    }
}
