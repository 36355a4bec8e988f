/*
 * Serializable row of per-level tuning, edited in an Odin table and exposed through read-only
 * properties; after load, only the level index can be changed.
 */
using System;
using Planes.Levels;
using UnityEngine;
using Sirenix.OdinInspector;

namespace Planes.Game
{
    [Serializable]
    public struct LevelData
    {
        [SerializeField, TableColumnWidth(100)] private int levelIdx;
        [SerializeField] private int aircraftsToLandCount;
        [SerializeField] private int maxPlanesInAir;
        [SerializeField] private float spawnSpeed;
        [SerializeField] private float flightSpeedFactor;
        [SerializeField] private EnvironmentType environmentType;

        /// <summary>
        /// Half of the landing target plus the level number, plus 0.5, then rounded: 6 landings on
        /// level 3 gives 9 / 2 + 0.5 = 5.
        /// </summary>
        public int LevelBonus => Mathf.RoundToInt((aircraftsToLandCount + LevelNumber) / 2f + 0.5f);
        public int LevelNumber => levelIdx + 1;
        public int AircraftsToLandCount => aircraftsToLandCount;
        public int MaxPlanesInAir => maxPlanesInAir;
        public float SpawnSpeed => spawnSpeed;
        public float FlightSpeedFactor => flightSpeedFactor;
        public EnvironmentType EnvironmentType => environmentType;

        public void OverrideLevelIdx(int idx)
        {
            levelIdx = idx;
        }
    }
}
