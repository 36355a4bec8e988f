/*
 * Window showing a title, a message and a closing button label, set through InitWindow; the label
 * defaults to "Ok".
 */
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.Windows.Windows {
    public class InfoWindow : Window {
        [SerializeField]
        private Text titleText;
        [SerializeField]
        private Text messageText;
        [SerializeField]
        private Text closingButtonText;

        public void InitWindow(string title, string text, string buttonText = "Ok") {
            titleText.text = title;
            messageText.text = text;
            closingButtonText.text = buttonText;
        }
    }
}
