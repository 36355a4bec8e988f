/*
 * Config asset holding the ordered list of per-level tuning rows.
 */
using Planes.Game;
using Planes.Utilities;
using System.Collections.Generic;
using UnityEngine;
using Sirenix.OdinInspector;
using CalsaLio.Config;

namespace Planes.Levels
{
    [CreateAssetMenu]
    public class LevelDataAsset : AbstractConfig
    {
        [SerializeField, TableList] private List<LevelData> levelDataList = new List<LevelData>();

        public LevelData GetDataByIdx(int idx)
        {
            var cIdx = Mathf.Clamp(idx, 0, levelDataList.Count - 1);
            var data = levelDataList[cIdx];
            // Past the end, the last row is reused but keeps the real index: with 10 rows, idx 14
            // uses row 9 and reports LevelNumber 15.
            data.OverrideLevelIdx(idx);
            return data;
        }
    }
}
