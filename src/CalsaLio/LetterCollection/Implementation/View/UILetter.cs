/*
 * Draws one letter tile: a background image, a letter text with a matching shadow text, and an
 * optional shine object. A tile is either a letter or a blank placeholder. While it is a
 * placeholder both texts are hidden, and OnEnable reapplies that state whenever the object is
 * enabled.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.LetterCollection.Implementation.View {
    public class UILetter : MonoBehaviour {
        [SerializeField] protected Image image;
        [SerializeField] protected Text letterText;
        [SerializeField] protected Text letterShadowText;
        [SerializeField] protected Image shining;

        private bool isPlaceholder;


        /// <summary>
        /// Writes both texts. Through UpdateText this also ends placeholder mode, so setting any
        /// letter makes the texts visible.
        /// </summary>
        public void SetLetter(char letter) {
            UpdateText(letterText, letter);
            UpdateText(letterShadowText, letter);
        }

        public void SetBackgroundColor(Color value) {
            if (image != null) {
                image.color = value;
            }
        }

        public void SetLetterColor(Color value) {
            if (letterText != null) {
                letterText.color = value;
            }
        }

        public void SetLetterShadowColor(Color value) {
            if (letterShadowText != null) {
                letterShadowText.color = value;
            }
        }

        public void EnablePlaceholder(bool isEnabled) {
            if (isEnabled) {
                SetLetter(' ');
            }

            // Set after the blank letter, whose SetLetter clears it, then applied to the texts.
            isPlaceholder = isEnabled;
            OnEnable();
        }

        public void EnableShining(bool isEnabled) {
            if (shining != null) {
                shining.gameObject.SetActive(isEnabled);
            }
        }


        protected void OnEnable() {
            letterText.gameObject.SetActive(!isPlaceholder);
            letterShadowText.gameObject.SetActive(!isPlaceholder);
        }

        /// <summary>
        /// Clears placeholder mode before updating visibility, which is why a caller making a
        /// placeholder must set its flag only after this returns.
        /// </summary>
        private void UpdateText(Text text, char letter) {
            text.text = letter.ToString();
            EnablePlaceholder(false);

            text.gameObject.SetActive(!isPlaceholder);
        }
    }
}
