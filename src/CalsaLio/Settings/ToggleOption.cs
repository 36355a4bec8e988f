/*
 * Settings row with an icon, a label and a toggle whose component type is chosen by the caller.
 */
using CalsaLio.Strange;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.Settings
{
    /// <summary>
    /// Settings tab to turn something on/off
    /// </summary>
    public class ToggleOption : SettingOptionBase
    {
        [SerializeField]
        private Transform toggleTransform;
        
        [SerializeField]
        private Image image;
        
        [SerializeField]
        private Text text;

        /// <summary>
        /// Adds a T component to the toggle object on every call, so calling Init twice leaves two
        /// toggle components.
        /// </summary>
        public void Init<T>(Sprite icon, string label) where T : HToggle
        {
            toggleTransform.gameObject.AddComponent<T>();
            image.sprite = icon;
            text.text = label;
        }
    }
}
