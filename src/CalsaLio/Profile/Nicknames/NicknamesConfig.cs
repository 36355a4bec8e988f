using System.Collections.Generic;
using CalsaLio.Config;
using UnityEngine;

namespace CalsaLio.Profile.Nicknames
{
    /// <summary>
    /// The nicknames a new player gets one of at random.
    /// </summary>
    [CreateAssetMenu(fileName = "NicknamesConfig", menuName = "CalsaLio/Profile/NicknamesConfig")]
    public class NicknamesConfig : AbstractConfig
    {
        public List<string> nicknames;

        public string GetRandomNickname()
        {
            return nicknames[Random.Range(0, nicknames.Count)];
        }
    }
}
