/*
 * The remove-ads button: whether it is offered, how long its purchase may block the screen, and
 * its colours before and after the purchase.
 */
using System;
using CalsaLio.Config;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.Ads.Configs
{
    [CreateAssetMenu(fileName = nameof(RemoveAdsConfig) + ".asset", menuName = "CalsaLio/Ads/" + nameof(RemoveAdsConfig))]
    public class RemoveAdsConfig : AbstractConfig
    {
        [SerializeField]
        private bool isButtonEnabled = true;

        [SerializeField]
        private float blockingAnimationTimeout = 10f;

        [SerializeField]
        private RemoveAdsButtonColors buttonColors = new RemoveAdsButtonColors();

        public bool IsButtonEnabled => isButtonEnabled;

        public float BlockingAnimationTimeout => blockingAnimationTimeout;

        public RemoveAdsButtonColors ButtonColors => buttonColors;
    }

    [Serializable]
    public class RemoveAdsButtonColors
    {
        public ColorBlock NormalStateColors;

        public ColorBlock PurchasedStateColors;
    }
}
