/*
 * Button used in consent windows; Init sets its label and adds the click action.
 */
using CalsaLio.Strange;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace CalsaLio.GDPR.API
{
    public class GDPRButton : HButton
    {
        [SerializeField]
        private Text label;

        public void Init(string text, UnityAction action)
        {
            label.text = text;
            MyButton.onClick.AddListener(action);
        }
    }
}
