/*
 * The ad provider's settings: the app ID that starts the SDK and the ad unit of each placement.
 */
using System;
using System.Collections.Generic;
using CalsaLio.Ads.API.Data;
using CalsaLio.Config;
using UnityEngine;

namespace CalsaLio.Ads.Implementation.Configs
{
    [CreateAssetMenu(fileName = nameof(AdsProviderConfig) + ".asset", menuName = "CalsaLio/Ads/" + nameof(AdsProviderConfig))]
    public class AdsProviderConfig : AbstractConfig
    {
        [SerializeField]
        private string appID;

        [SerializeField]
        private List<AdPlacementData> placements = new List<AdPlacementData>();

        public string AppID => appID;

        public List<AdPlacementData> Placements => placements;

        /// <summary>
        /// The first entry for the placement, or null when it has none.
        /// </summary>
        public AdPlacementData GetAdPlacementData(AdPlacement placement)
        {
            return placements.Find(x => x.Placement == placement);
        }
    }

    [Serializable]
    public class AdPlacementData
    {
        [SerializeField]
        private AdPlacement placement;

        [SerializeField]
        private string id;

        public AdPlacement Placement => placement;

        public string ID => id;
    }
}
