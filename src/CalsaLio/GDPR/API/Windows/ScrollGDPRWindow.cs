/*
 * Consent window that shows a long text from a string asset in a TextMesh Pro field and opens
 * scrolled to the top.
 */
using RoboRyanTron.Unite2017.Variables;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.GDPR.API.Windows
{
    public abstract class ScrollGDPRWindow : GDPRWindow
    {
        [SerializeField]
        private ScrollRect scrollRect;
        [SerializeField]
        private TMP_Text textField;
        [SerializeField]
        private StringVariable text;

        protected override void Awake()
        {
            base.Awake();
            
            textField.text = text.Value;
        }

        /// <summary>
        /// A vertical normalized position of 1 is the top of the content, so reading starts at the
        /// first line. The check allows scrollRect to be left unset.
        /// </summary>
        protected override void Start()
        {
            base.Start();

            if (scrollRect != null)
            {
                scrollRect.verticalNormalizedPosition = 1;
            }
        }
    }
}
