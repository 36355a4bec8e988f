/*
 * Serializable pair of a gameplay UI color type and its color, stored by Unity through its public
 * fields.
 */
using System;
using UnityEngine;

namespace CalsaLio.GameplayUI.Config
{
    [Serializable]
    public class GameplayUIColorData
    {
        public GameplayUIColorType type;
        public Color color;

        public GameplayUIColorData(GameplayUIColorType type, Color color)
        {
            this.type = type;
            this.color = color;
        }
    }
}
