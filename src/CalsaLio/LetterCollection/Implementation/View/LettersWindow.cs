/*
 * Window that holds the letter quest layout and switches between a letters view and a timer view
 * by its State. Setting State, or showing the window, toggles the letters container, the letter
 * counter and the timer container. The remaining fields are handed out through read-only
 * properties for a mediator to fill.
 */
using CalsaLio.LetterCollection.API;
using CalsaLio.Utils.UI;
using CalsaLio.Windows;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.LetterCollection.Implementation.View {
    public class LettersWindow : Window {
        [SerializeField] private LettersWidget lettersCache;
        [SerializeField] private TimerField timerCache;
        [SerializeField] private Text headerTextCache;
        [SerializeField] private Text lettersCountCache;
        [SerializeField] private Image rewardImageCache;
        [SerializeField] private Image fillImageCache;
        [SerializeField] private Text rewardTextCache;
        [SerializeField] private GameObject timerContainer;
        [SerializeField] private GameObject lettersContainer;
        [SerializeField] private GameObject exitButton;

        private LettersWindowState stateCache;

        /// <summary>
        /// The setter applies the new state to the containers at once, so no separate refresh call
        /// is needed.
        /// </summary>
        public LettersWindowState State {
            get { return stateCache; }
            set {
                stateCache = value;
                RefreshContainers();
            }
        }

        public TimerField Timer => timerCache;
        public LettersWidget LettersWidget => lettersCache;
        public Image RewardImage => rewardImageCache;
        public Text RewardText => rewardTextCache;
        public Text CountText => lettersCountCache;
        public Image FillImage => fillImageCache;
        public Text HeaderText => headerTextCache;

        public void EnableCloseButton(bool isEnabled) {
            exitButton.SetActive(isEnabled);
        }


        protected override void OnShow() {
            base.OnShow();
            RefreshContainers();
        }

        /// <summary>
        /// Each reference is null-checked, so a layout missing one of them still works. Letters
        /// shows the letter container and the counter, Timer shows only the timer container, and
        /// any other value hides all three.
        /// </summary>
        private void RefreshContainers() {
            if (lettersContainer != null) {
                lettersContainer.SetActive(State == LettersWindowState.Letters);
            }

            if (timerContainer != null) {
                timerContainer.SetActive(State == LettersWindowState.Timer);
            }

            if (lettersCountCache != null) {
                lettersCountCache.gameObject.SetActive(State == LettersWindowState.Letters);
            }
        }
    }
}
