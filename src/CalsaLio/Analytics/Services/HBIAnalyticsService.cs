/*
 * The in-house HBI analytics backend. It has no server here, so it logs what it would send. It
 * also keeps the player's analytics id in player prefs: made on first use, replaced on clear data.
 */
using System;
using CalsaLio.Utils.PlayerPrefs;
using UnityEngine;

namespace CalsaLio.Analytics.Services
{
    public class HBIAnalyticsService : IAnalyticsService, IAnalyticsUserID, IClearData
    {
        private const string USER_ID_KEY = "CalsaLio.Analytics.HBI.UserId";

        private readonly HBIAnalyticsConfig config;

        public HBIAnalyticsService(HBIAnalyticsConfig config)
        {
            this.config = config;
        }

        public string UserId
        {
            get
            {
                if (!HPlayerPrefs.HasKey(USER_ID_KEY))
                    HPlayerPrefs.SetString(USER_ID_KEY, Guid.NewGuid().ToString("N"));
                return HPlayerPrefs.GetString(USER_ID_KEY);
            }
        }

        public void LogEvent(AnalyticsEvent e)
        {
            Debug.LogFormat("[HBI] {0} {1}: {2}", config.appKey, UserId, e);
        }

        public void LogMonetizationEvent(MonetizationAnalyticsEvent e)
        {
            Debug.LogFormat("[HBI] {0} {1}: monetization {2}", config.appKey, UserId, e);
        }

        public void ClearData()
        {
            HPlayerPrefs.SetString(USER_ID_KEY, Guid.NewGuid().ToString("N"));
        }
    }
}
