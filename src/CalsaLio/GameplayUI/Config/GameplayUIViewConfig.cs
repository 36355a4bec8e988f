using System;
using CalsaLio.Config;
using UnityEngine;

namespace CalsaLio.GameplayUI.Config
{
    /// <summary>
    /// Theme of the gameplay UI: a colour per colour type and an optional default font.
    /// </summary>
    [CreateAssetMenu(fileName = "GameplayUIViewConfig.asset", menuName = "CalsaLio/UI/GameplayUIViewConfig")]
    public class GameplayUIViewConfig : AbstractConfig
    {
        public Font defaultFont;

        [SerializeField]
        private GameplayUIColorData[] colors;

        /// <summary>
        /// The first colour listed for the type.
        /// </summary>
        public Color GetColor(GameplayUIColorType type)
        {
            return Array.Find(colors, c => c.type == type).color;
        }
    }
}
