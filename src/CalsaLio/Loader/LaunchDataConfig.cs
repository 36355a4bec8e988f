/*
 * Config asset whose single field decides whether launch goes through the GDPR scene.
 */
using CalsaLio.Config;
using UnityEngine;

namespace CalsaLio.Loader {
    [CreateAssetMenu(fileName = "LaunchDataConfig.asset", menuName = "CalsaLio/AppSetup/LaunchDataConfig")]
    public class LaunchDataConfig : AbstractConfig {
        public bool enabledGDPR;
    }
}
