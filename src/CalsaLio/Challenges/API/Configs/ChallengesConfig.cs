using System.Collections.Generic;
using CalsaLio.Config;
using UnityEngine;

namespace CalsaLio.Challenges.API.Configs
{
    /// <summary>
    /// The challenge list, in display order, and whether the feature is on.
    /// </summary>
    [CreateAssetMenu(fileName = "ChallengesConfig", menuName = "CalsaLio/Challenges/ChallengesConfig")]
    public class ChallengesConfig : AbstractConfig
    {
        [SerializeField] private bool isEnabled;
        [SerializeField] private List<ChallengeConfigData> challenges;

        public bool IsEnabled => isEnabled;
        public List<ChallengeConfigData> Challenges => challenges;
    }
}
