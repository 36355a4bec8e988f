/*
 * Stores designer-set gameplay tuning in a ScriptableObject asset, created from the
 * Planes/CustomConfig menu. It holds the skip-button thresholds, aircraft definitions per
 * landing-strip type, speed tiers, spawn timing, a currency cap and a map toggle. Each value is
 * exposed as a read-only property.
 */
using CalsaLio.Config;
using Planes.Game.Aircrafts;
using Planes.Game.Landing;
using Planes.Utilities;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Planes.Game
{
    [CreateAssetMenu(fileName = "CustomConfig.asset", menuName = "Planes/CustomConfig")]
    public class CustomConfig : AbstractConfig
    {
        [SerializeField] private int gamesLostToShowSkipButton;
        [SerializeField] private int minLevelToShowSkipButton;
        [SerializeField] private List<AircraftData> aircrafts = new List<AircraftData>();
        [SerializeField] private List<float> speedTiers = new List<float>();
        /// <summary>
        /// GameMaster multiplies this by the level's SpawnSpeed to get the wait after each spawn.
        /// </summary>
        [SerializeField] private float spawnInterval;
        [SerializeField] private MinMax softCurrentSpawnInterval;
        [SerializeField] private int maxCurrencyPerLevel;
        /// <summary>
        /// When false, GameMaster skips the map's first-run display and map travel between
        /// environments.
        /// </summary>
        [SerializeField] private bool isMapEnabled = true;

        /// <summary>
        /// First throws InvalidOperationException if no entry has this strip type. If several
        /// entries match, the earliest one in the list is returned.
        /// </summary>
        public AircraftData GetAircraftByType(LandStripType type)
        {
            return aircrafts.First(x => x.LandingStripType == type);
        }

        /// <summary>
        /// Returns the serialized list itself and not a copy, so changes made by callers alter the
        /// asset's data.
        /// </summary>
        public List<float> SpeedTiers => speedTiers;
        public int GamesLostToShowSkipButton => gamesLostToShowSkipButton;
        public int MinLevelToShowSkipButton => minLevelToShowSkipButton;
        public float SpawnInterval => spawnInterval;
        public MinMax SoftCurrentSpawnInterval => softCurrentSpawnInterval;
        public int MaxCurrencyPerLevel => maxCurrencyPerLevel;
        public bool IsMapEnabled => isMapEnabled;
    }
}
