/*
 * A config asset, created from the editor's Assets menu, that holds the iOS app ID behind a
 * read-only property and logs an error during validation when that ID is empty.
 */
using UnityEngine;

namespace CalsaLio.Config {
    [CreateAssetMenu(fileName = "AppIndentificationConfig.asset", menuName = "CalsaLio/AppSetup/AppIndetificationConfig")]
    public class AppIdentificationConfig : AbstractConfig {
        [SerializeField]
        private string iOSAppID;



        public string IOSAppId {
            get {
                return iOSAppID;
            }
        }

        /// <summary>
        /// This only logs an error. An empty ID does not throw or stop the caller, so the app still
        /// runs without it.
        /// </summary>
        public override void ValidateConfig() {
            if (string.IsNullOrEmpty(IOSAppId)) {
                Debug.LogErrorFormat("[AppIdentificationConfig] iOSAppID is empty, fix before releasing!");
            }
        }
    }
}
