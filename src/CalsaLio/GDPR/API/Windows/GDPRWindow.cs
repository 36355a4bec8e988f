/*
 * Base for consent windows. Buttons are taken from a pool and given a label and action. The Escape
 * key, which Unity also reports for the Android back button, raises OnBackButtonPress.
 */
using CalsaLio.Utils.Extensions;
using CalsaLio.Windows;
using UnityEngine;
using UnityEngine.Events;

namespace CalsaLio.GDPR.API.Windows
{
    public abstract class GDPRWindow : Window
    {
        [SerializeField]
        private GDPRButtonsSpawner buttonsSpawner;

        public event UnityAction OnBackButtonPress;

        public void AddButton(string text, UnityAction action)
        {
            GDPRButton button = buttonsSpawner.GetInstance();
            button.Init(text, action);
        }

        /// <summary>
        /// Checked every frame while the window is enabled.
        /// </summary>
        private void Update()
        {
            if (Input.GetKeyUp(KeyCode.Escape))
            {
                OnBackButtonPress.Dispatch();
            }
        }
    }
}
