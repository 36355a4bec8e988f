/*
 * Config asset holding per-state visibility for the score and best score displays. The field
 * initializers supply the defaults for a new asset; values saved in the asset replace them when it
 * loads.
 */
using CalsaLio.Config;
using UnityEngine;

namespace CalsaLio.GameplayUI.Config
{
    [CreateAssetMenu(
        menuName = "CalsaLio/UI/GameplayUIVisibilityConfig",
        fileName = "GameplayUIVisibilityConfig.asset")]
    public class GameplayUIVisibilityConfig : AbstractConfig
    {
        [SerializeField] private VisibilityData bestScoreVisibilityData = VisibilityData.CreateDefaultForBestScore();
        [SerializeField] private VisibilityData scoreVisibilityData = VisibilityData.CreateDefaultForScore();

        public VisibilityData BestScoreVisibilityData => bestScoreVisibilityData;

        public VisibilityData ScoreVisibilityData => scoreVisibilityData;
    }
}
