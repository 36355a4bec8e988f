/*
 * Serialized description of one link out to another app, with separate Android and iOS addresses;
 * Url picks the one for the running platform.
 */
using System;
using CalsaLio.Config;
using CalsaLio.Utils;
using CalsaLio.Utils.UI;
using UnityEngine;

namespace CalsaLio.GameplayUI.RedirectLinks
{
    [Serializable]
    public struct RedirectLinkData
    {
        [SerializeField]
        private RedirectLinkType type;
        [SerializeField]
        private NullableColor customBackgroundColor;
        [SerializeField]
        private string androidUrl;
        [SerializeField]
        private string iOSUrl;
        [SerializeField]
        private Sprite icon;

        public RedirectLinkType Type => type;
        public NullableColor CustomBackgroundColor => customBackgroundColor;
        /// <summary>
        /// On any platform besides Android and iOS the result is an empty string.
        /// </summary>
        public string Url
        {
            get
            {
                var platform = ApplicationUtil.Platform;
                switch (platform)
                {
                    case RuntimePlatform.Android:
                        return androidUrl;
                    case RuntimePlatform.IPhonePlayer:
                        return iOSUrl;
                    default:
                        return string.Empty;
                }
            }
        }
        /// <summary>
        /// A link is available only when the current platform's address is non-empty. For example,
        /// a link filled in for Android alone is skipped on iOS.
        /// </summary>
        public bool IsAvailable => !string.IsNullOrEmpty(Url);
        public Sprite Icon => icon;
    }
}
