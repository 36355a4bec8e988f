/*
 * A URL button for one redirect link that takes its target, icon and optional background tint from
 * a RedirectLinkData.
 */
using CalsaLio.Utils.UI;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.GameplayUI.RedirectLinks
{
    [RequireComponent(typeof(Image))]
    public class RedirectLinkButton : UrlButton
    {
        [SerializeField]
        private Image iconImage;
        private RedirectLinkType type;

        public RedirectLinkType Type { get => type; private set => type = value; }

        /// <summary>
        /// Sets the inherited url field used by the base button. The Image colour is replaced only
        /// when the data carries a custom colour; otherwise the prefab's colour stays.
        /// </summary>
        public void Prepare(RedirectLinkData data)
        {
            Type = data.Type;
            url = data.Url;
            iconImage.sprite = data.Icon;
            Color? customColor = data.CustomBackgroundColor.Color;
            if (customColor != null)
            {
                var image = GetComponent<Image>();
                image.color = customColor.Value;
            }
        }
    }
}
