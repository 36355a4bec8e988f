using System;
using UnityEngine;

namespace CalsaLio.GameplayUI.RedirectLinks
{
    /// <summary>
    /// A serializable colour that may be left unset; Color is null then.
    /// </summary>
    [Serializable]
    public struct NullableColor
    {
        [SerializeField]
        private bool hasColor;
        [SerializeField]
        private Color color;

        public Color? Color => hasColor ? color : (Color?)null;
    }
}
