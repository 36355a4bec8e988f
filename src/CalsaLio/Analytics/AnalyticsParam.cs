/*
 * String keys for parameters attached to analytics events. Every caller uses these constants, so a
 * key has a single spelling. Values meant for some of these keys are in AnalyticsValue.
 */
namespace CalsaLio.Analytics {
    public static class AnalyticsParam {
        public const string SKU = "sku";

        /// <summary>
        /// ID and ID_TYPE go together; the id type strings are in AnalyticsValue.IDType.
        /// </summary>
        public const string ID      = "id";
        public const string ID_TYPE = "id_type";

        public const string SESSIONS = "sessions";

        public const string AVATAR_ID = "avatar_id";
        public const string NICKNAME = "nickname";
        /// <summary>
        /// ONLINE is a parameter key, although AnalyticsValue.IDType.ONLINE uses the same "online"
        /// text as a value.
        /// </summary>
        public const string ONLINE = "online";
        public const string CHIPS = "chips";

        public const string BEST_SCORE = "best_score";
        public const string TAPS = "taps";
        public const string GAMES = "games";
        public const string CHIPS_ADDED = "chips_added";
        public const string CHIPS_SPENT = "chips_spent";
        public const string GIFTS_CLAIMED = "gifts_claimed";

        public const string ADS_STATUS = "ads_status";

        public const string LEVEL = "level";
        public const string STAGE = "stage";

        public const string CHALLENGE_ID = "challenge_id";
        public const string CHALLENGE_N = "challenge_n";
        public const string DISPLAY_REWARDS = "display_rewards";
    }
}
