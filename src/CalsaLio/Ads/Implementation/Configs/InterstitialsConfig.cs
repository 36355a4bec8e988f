/*
 * How often an interstitial is due: the time and the number of deaths and levels since the last
 * ad of any kind.
 */
using CalsaLio.Config;
using UnityEngine;

namespace CalsaLio.Ads.Implementation.Configs
{
    [CreateAssetMenu(fileName = nameof(InterstitialsConfig) + ".asset", menuName = "CalsaLio/Ads/" + nameof(InterstitialsConfig))]
    public class InterstitialsConfig : AbstractConfig
    {
        public float secondsBetweenAds;

        public int deathsAndLevelsBetweenAds;
    }
}
