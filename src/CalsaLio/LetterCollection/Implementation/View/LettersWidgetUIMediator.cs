/*
 * Connects the letters widget to the letter quest model and signals. On registration it reads the
 * assets config, subscribes to the letter-collected and next-word signals, and gives the view its
 * templates and colours. It then redraws any letters already collected. Each collected letter is
 * added together with the current word's length. A new word clears the widget and lays out blank
 * placeholders for that length. Every change ends with a forced canvas update.
 */
using CalsaLio.LetterCollection.API;
using CalsaLio.LetterCollection.Implementation.Config;
using CalsaLio.Strange;
using CalsaLio.Utils.Extensions;
using UnityEngine;

namespace CalsaLio.LetterCollection.Implementation.View {
    public class LettersWidgetUIMediator : HMediator<LettersWidget> {
        [Inject] protected Signals.OnLetterCollectedSignal onLetterCollected;
        [Inject] protected Signals.OnNextWordAvailableSignal onNextWordAvailable;
        [Inject] protected ILetterQuestModel lettersModel;
        [Inject] protected CalsaLio.Config.IConfigService configService;


        protected LetterQuestAssetsConfig assetsConfig;


        /// <summary>
        /// Order matters here. The config must be read before templates and colours are set, and
        /// both must be on the view before restored letters are drawn with them.
        /// </summary>
        public override void OnRegister() {
            assetsConfig = configService.GetConfig<LetterQuestAssetsConfig>();

            AddListeners();
            PrepareTemplates();
            PrepareColors();

            AddAlreadyCollectedLetters();
        }

        public override void OnRemove() {
            RemoveListeners();
        }


        protected virtual void AddListeners() {
            onNextWordAvailable.AddListener(Refresh);
            onLetterCollected.AddListener(OnLetterCollectedHandler);
        }

        protected virtual void RemoveListeners() {
            onNextWordAvailable.RemoveListener(Refresh);
            onLetterCollected.RemoveListener(OnLetterCollectedHandler);
        }


        protected virtual void OnLetterCollectedHandler(char c) {
            AddLetter(c);
        }

        protected void AddLetter(char letter) {
            View.AddLetter(letter, lettersModel.WordData.CurrentWord.Length);

            FixBrokenUnityLayout();
        }


        private void Refresh() {
            View.Clear();
            View.PreparePlaceholders(lettersModel.WordData.CurrentWord.Length);

            FixBrokenUnityLayout();
        }

        /// <summary>
        /// Restores progress after registration; with no WordData or an empty collected string
        /// nothing is drawn. For a collected string "CA" the view receives 'C' and then 'A', in
        /// that order.
        /// </summary>
        private void AddAlreadyCollectedLetters() {
            gameObject.SetActive(true);

            if (lettersModel.WordData != null && !lettersModel.WordData.CollectedString.IsNullOrEmpty()) {
                foreach (var letter in lettersModel.WordData.CollectedString) {
                    AddLetter(letter);
                }
            }
        }

        private void PrepareColors() {
            View.ActiveBackgroundColor = assetsConfig.LetterVisualisation.CollectedBackground;
            View.InactiveBackgroundColor = assetsConfig.LetterVisualisation.NonCollectedBackground;
            View.LetterColor = assetsConfig.LetterVisualisation.LetterColor;
            View.LetterShadowColor = assetsConfig.LetterVisualisation.ShadowColor;
        }

        private void PrepareTemplates() {
            View.DotTemplate = assetsConfig.UiDot;
            View.UILetterTemplate = assetsConfig.UiLetter;
        }


        private void FixBrokenUnityLayout() {
            // Rebuilds the canvas layout at once, so the widget's sizes reflect the letters just
            // added or cleared within the same frame.
            Canvas.ForceUpdateCanvases();
        }
    }
}
