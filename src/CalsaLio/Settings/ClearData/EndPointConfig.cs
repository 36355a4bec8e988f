/*
 * Serializable pair of an endpoint URL and an API key string for the data clearing settings.
 */
using System;

namespace CalsaLio.Settings.ClearData {
    [Serializable]
    public struct EndPointConfig {
        public string url;
        public string xApiKey;
    }
}
