/*
 * Reserves vertical space for a banner by setting a layout element's minimum height; hiding sets
 * it to zero, so the gap collapses.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.Challenges.Implementation.View
{
    public class BannerPlaceholder : strange.extensions.mediation.impl.View
    {
        [SerializeField] private LayoutElement layoutElement;

        public void Show(float height)
        {
            SetHeight(height);
        }

        public void Hide()
        {
            SetHeight(0);
        }

        private void SetHeight(float height)
        {
            layoutElement.minHeight = height;
        }
    }
}
