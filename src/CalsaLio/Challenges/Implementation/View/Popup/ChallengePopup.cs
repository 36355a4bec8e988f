/*
 * A single popup window used for all four challenge outcomes. Awake maps each state to its content
 * prefab. Initialize stores the id, spawns that state's content under the popup and hands the id
 * to the content's buttons. The constructors then set the title and description, and the complete
 * and fail ones hide the close button. Initialize must run before SetDescription has any effect.
 */
using System.Collections.Generic;
using CalsaLio.Windows;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.Challenges.Implementation.View.Popup
{
    public class ChallengePopup : Window
    {
        [SerializeField] private TMP_Text title;
        [SerializeField] private CloseWindowButton closeButton;
        [SerializeField] private ChallengePopupContentContainer startContentPrefab;
        [SerializeField] private ChallengePopupContentContainer failContentPrefab;
        [SerializeField] private ChallengePopupContentContainer pauseContentPrefab;
        [SerializeField] private ChallengePopupContentContainer completeContentPrefab;

        private ChallengePopupContentContainer activeContent;
        /// <summary>
        /// Filled in Awake and read with the indexer, so a state missing from the map throws
        /// instead of showing empty content.
        /// </summary>
        private Dictionary<ChallengePopupState, ChallengePopupContentContainer> contentPrefabsMap;

        public string ChallengeId { get; private set; }
        public ChallengePopupState ActiveState { get; private set; }

        protected override void Awake()
        {
            base.Awake();
            contentPrefabsMap = new Dictionary<ChallengePopupState, ChallengePopupContentContainer>
            {
                { ChallengePopupState.Start, startContentPrefab },
                { ChallengePopupState.Fail, failContentPrefab },
                { ChallengePopupState.Pause, pauseContentPrefab },
                { ChallengePopupState.Complete, completeContentPrefab }
            };
        }

        public void Initialize(ChallengePopupState state, string challengeId)
        {
            ChallengeId = challengeId;
            ActivateState(state);
            // Must follow ActivateState, because the buttons that need the id live inside the
            // content just spawned.
            activeContent.InitializeButtons(challengeId);
        }

        private void ActivateState(ChallengePopupState state)
        {
            ActiveState = state;
            
            // The content is parented to the popup's own transform, so it sits inside the popup
            // layout.
            activeContent = Instantiate(
                original: contentPrefabsMap[state],
                parent: transform
            );
        }

        public void SetTitle(string titleText)
        {
            title.text = titleText;
        }

        public void SetDescription(string descriptionText)
        {
            // If SetDescription is called before Initialize, no content exists yet and the text is
            // silently dropped.
            if (activeContent != null)
            {
                activeContent.SetDescription(descriptionText);
            }
        }

        public void HideCloseButton()
        {
            // Only the complete and fail constructors call this; the start and pause popups keep
            // their close button.
            closeButton.gameObject.SetActive(false);
        }
    }
}
