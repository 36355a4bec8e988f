/*
 * Serializable field set whose snake_case names are written as the JSON keys when JsonUtility
 * serializes it.
 */
using System;

namespace CalsaLio.Settings.ClearData
{
    [Serializable]
    public class EndpointJson
    {
        public string subject_request_type;
        public string submitted_time;
        public string hbi_user_id;
        public string hbi_project;
        public string callback_url;
        public string hbi_bundle_name;
    }
}
