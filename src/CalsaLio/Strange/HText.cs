/*
 * View over the Text component required on its GameObject; SetText writes through a cached
 * reference that is fetched again if missing or destroyed.
 */
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.Strange
{    
    [RequireComponent(typeof(Text))]
    public class HText : View
    {
        private Text textField;
        
        private Text TextField
        {
            get
            {
                return textField ? textField : textField = GetComponent<Text>();
            }
        }
        
        public void SetText(string text)
        {
            TextField.text = text;
        }
    }
}
