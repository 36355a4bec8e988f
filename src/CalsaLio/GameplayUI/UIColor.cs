/*
 * Gives a UI graphic a colour role from the gameplay UI config and applies a colour to it. It then
 * raises OnChangeColor so other components can follow the change.
 */
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using CalsaLio.Utils.Extensions;

namespace CalsaLio.GameplayUI
{
    [RequireComponent(typeof(Graphic))]
    public class UIColor : View
    {
        /// <summary>
        /// Role that UIColorMediator uses to look up the colour in GameplayUIViewConfig.
        /// </summary>
        [SerializeField]
        private Config.GameplayUIColorType type;

        public event UnityAction<Color> OnChangeColor;
        
        public Config.GameplayUIColorType Type => type;

        public void SetColor(Color color)
        {
            var graphic = GetComponent<Graphic>();
            graphic.color = color;
            
            OnChangeColor.Dispatch(color);
        }
    }
}
