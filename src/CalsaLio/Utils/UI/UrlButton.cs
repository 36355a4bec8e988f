/*
 * Opens the serialized url through Application.OpenURL on each click, subscribing in Start after
 * the base setup.
 */
using CalsaLio.Strange;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.Utils.UI {
    [RequireComponent(typeof(Button))]
    public class UrlButton : HButton {
        [SerializeField]
        protected string url;

        protected override void Start() {
            base.Start();
            MyButton.onClick.AddListener(OpenUrl);
        }

        private void OpenUrl() {
            Application.OpenURL(url);
        }
    }
}
