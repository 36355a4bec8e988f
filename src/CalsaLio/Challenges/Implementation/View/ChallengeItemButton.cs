/*
 * One numbered cell in the challenge list. It keeps its challenge id and shows a one-based index.
 * It swaps its background sprite and text colour between the done and not-done looks.
 */
using CalsaLio.Strange;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.Challenges.Implementation.View
{
    public class ChallengeItemButton : HButton
    {
        [SerializeField] private Image background;
        [SerializeField] private TMP_Text indexText;
        [SerializeField] private Sprite uncompletedBackground;
        [SerializeField] private Sprite completedBackground;
        [SerializeField] private Color uncompletedFontColor;
        [SerializeField] private Color completedFontColor = Color.white;

        /// <summary>
        /// Set only by Initialize; the item mediator reads it both to ask the model about
        /// completion and to request the start popup.
        /// </summary>
        public string ChallengeId { get; private set; }

        public void Initialize(string challengeId, int index)
        {
            ChallengeId = challengeId;
            SetIndex(index);
        }

        public void SetState(bool completed)
        {
            background.sprite = completed ? completedBackground : uncompletedBackground;
            indexText.color = completed ? completedFontColor : uncompletedFontColor;
        }

        private void SetIndex(int index)
        {
            indexText.text = index.ToString();
        }
    }
}
