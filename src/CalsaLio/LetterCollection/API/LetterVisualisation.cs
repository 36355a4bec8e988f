/*
 * Serializable colour set for drawing a letter: text and shadow colours, plus backgrounds for
 * collected and uncollected states, each with a preset default.
 */
using System;
using CalsaLio.Utils;
using UnityEngine;

namespace CalsaLio.LetterCollection.API
{
    [Serializable]
    public class LetterVisualisation
    {
        [SerializeField]
        private Color letterColor = Color.white;
        
        [SerializeField]
        private Color shadowColor = ColorsPresets.DarkGreen;

        [SerializeField]
        private Color collectedBackground = ColorsPresets.LightGreen;
        /// <summary>
        /// Unity serializes this field by its name, so renaming it loses values already saved in
        /// assets.
        /// </summary>
        [SerializeField]
        private Color nonColletedBackground = ColorsPresets.Disabled;

        public Color LetterColor => letterColor;
        public Color ShadowColor => shadowColor;
        public Color CollectedBackground => collectedBackground;
        public Color NonCollectedBackground => nonColletedBackground;
    }
}
