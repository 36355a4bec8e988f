/*
 * A serializable challenge definition set in the inspector, exposing its id, name and description
 * as read-only properties.
 */
using UnityEngine;

namespace CalsaLio.Challenges.API.Configs
{
    [System.Serializable]
    public class ChallengeConfigData
    {
        [SerializeField] private string id;
        [SerializeField] private string name;
        [SerializeField] private string description;

        public string Id => id;
        public string Name => name;
        public string Description => description;
    }
}
