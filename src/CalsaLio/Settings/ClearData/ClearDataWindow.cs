/*
 * When shown while no network is reachable, replaces both texts with serialized replacement
 * strings, hides the confirm button and relabels the close button Close. With any network
 * reachable, the window keeps its authored content.
 */
using CalsaLio.Utils;
using CalsaLio.Windows;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.Settings.ClearData
{
    public class ClearDataWindow : Window
    {
        private const string CLOSE = "Close";
        
        [SerializeField]
        private string topTextReplacement;
        [SerializeField]
        private string bottomTextReplacement;
        [Header("Fields")]
        [SerializeField]
        private Text   topText;
        [SerializeField] 
        private Text   bottomText;
        [SerializeField]
        private GameObject confirmButton;
        [SerializeField]
        private Text   closeButtonText;

        protected override void OnShow()
        {
            // internetReachability reports only whether a network type is available, not whether a
            // request would actually succeed.
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                topText.text = topTextReplacement;
                bottomText.text = bottomTextReplacement;
                confirmButton.SetActive(false);
                closeButtonText.text = CLOSE;
            }
        }
    }
}
