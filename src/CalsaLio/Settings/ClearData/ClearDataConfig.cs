/*
 * Serialized settings for a data-erasure request: an availability flag, a JSON template, and
 * separate dev and prod endpoints. Debug builds read the url and key from the dev endpoint, other
 * builds from the prod one. EndpointUrl appends a fixed path to whichever url was chosen.
 */
using System;
using CalsaLio.Config;
using UnityEngine;

namespace CalsaLio.Settings.ClearData
{
    [Serializable]
    public class ClearDataConfig : AbstractConfig
    {
        private const  string ENDPOINT = "/opengdpr-request";

        /// <summary>
        /// Public constants that this class does not use itself; one is a request type string, the
        /// other the x-api-key header name.
        /// </summary>
        public const string ERASURE     = "erasure";
        public const string X_API_KEY   = "x-api-key";
        
        [SerializeField]
        private bool     isAvailable;
        [SerializeField]
        private EndPointConfig devEndPointConfig;
        [SerializeField]
        private EndPointConfig prodEndPointConfig;
        [SerializeField]
        private string   jsonTemplate;

        public bool IsAvailable
        {
            get
            {
                return isAvailable;
            }
        }

        private string Url
        {
            get
            {
                // Debug.isDebugBuild is true in the editor and in development builds, so both
                // cases select the dev endpoint.
                if (Debug.isDebugBuild)
                {
                    return devEndPointConfig.url;
                }
                return prodEndPointConfig.url;
            }
        }

        public string EndpointUrl
        {
            get
            {
                // Plain concatenation. Example: a configured url ending in /api gives
                // /api/opengdpr-request.
                return Url + ENDPOINT;
            }
        }

        public string XApiKey
        {
            get
            {
                if (Debug.isDebugBuild)
                {
                    return devEndPointConfig.xApiKey;
                }
                return prodEndPointConfig.xApiKey;
            }
        }

        public string JsonTemplate
        {
            get
            {
                return jsonTemplate;
            }
        }
    }
}
