/*
 * Drives the bottom menu by game state. Each Set...State call walks every distinct button from all
 * six lists once, showing the active ones in the chosen list and hiding all others. Hide hides
 * every button, with or without animation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace CalsaLio.GameplayUI.BottomMenu
{
    /// <summary>
    /// The bottom menu: each game state shows its own list of buttons and hides the rest. A button
    /// whose IsButtonActive is false stays hidden in every state.
    /// </summary>
    public class BottomMenuView : View
    {
        [SerializeField] private BottomMenuButton[] startButtons;
        [SerializeField] private BottomMenuButton[] gameplayButtons;
        [SerializeField] private BottomMenuButton[] pauseButtons;
        [SerializeField] private BottomMenuButton[] resultButtons;
        [SerializeField] private BottomMenuButton[] restartButtons;
        [SerializeField] private BottomMenuButton[] continueButtons;

        /// <summary>
        /// Distinct keeps a button that appears in several lists from getting both a Show and a
        /// Hide in one pass.
        /// </summary>
        private IEnumerable<BottomMenuButton> AllButtons => startButtons.Concat(gameplayButtons).Concat(pauseButtons)
            .Concat(resultButtons).Concat(restartButtons).Concat(continueButtons).Distinct();

        public void Hide(bool animate)
        {
            foreach (BottomMenuButton button in AllButtons)
            {
                // Passes 0 and the animate flag, unlike ShowOnly, which uses the button's default
                // Hide.
                button.Hide(0, animate);
            }
        }

        public void SetStartState() => ShowOnly(startButtons);

        public void SetGameplayState() => ShowOnly(gameplayButtons);

        public void SetPauseState() => ShowOnly(pauseButtons);

        public void SetResultState() => ShowOnly(resultButtons);

        public void SetRestartState() => ShowOnly(restartButtons);

        public void SetContinueState() => ShowOnly(continueButtons);

        private void ShowOnly(BottomMenuButton[] shown)
        {
            foreach (BottomMenuButton button in AllButtons)
            {
                // For example, a button listed under both pause and result shows in either of
                // those states and hides in start; once IsButtonActive is false, it hides in every
                // state.
                if (button.IsButtonActive && Array.IndexOf(shown, button) >= 0)
                {
                    button.Show();
                }
                else
                {
                    button.Hide();
                }
            }
        }
    }
}
