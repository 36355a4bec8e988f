/*
 * Sets the font of the legacy Text component on the same object; RequireComponent ensures that
 * component is present.
 */
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.GameplayUI
{
    [RequireComponent(typeof(Text))]
    public class UIFont : View
    {
        public void SetFont(Font font)
        {
            GetComponent<Text>().font = font;
        }
    }
}
