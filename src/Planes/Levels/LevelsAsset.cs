/*
 * Asset holding the list of level layouts, looked up by index with wrap-around.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Planes.Levels
{
    [CreateAssetMenu]
    public class LevelsAsset : ScriptableObject
    {
        [SerializeField] private List<LevelEnvironmentData> levels = new List<LevelEnvironmentData>();

        public LevelEnvironmentData GetLevel(int idx)
        {
            if (idx < 0)
            {
                Debug.LogError("Level cannot be negative " + idx);
                return GetLevel(0);
            }
            if (idx >= levels.Count)
            {
                // Subtracting the count repeatedly wraps the index: with 4 layouts, 9 becomes 5
                // and then 1.
                return GetLevel(idx - levels.Count);
            }
            return levels[idx];
        }
    }
}
