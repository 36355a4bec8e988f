/*
 * Fixed string values for analytics parameters, grouped by what they describe: game state, id
 * type, letter game state and redirect link type.
 */
namespace CalsaLio.Analytics {
    public static class AnalyticsValue {
        /// <summary>
        /// NULL is the literal four-letter text "NULL", not a null reference, so it is logged and
        /// compared as ordinary text.
        /// </summary>
        public const string NULL = "NULL";

        public static class GameState {
            public const string MENU     = "menu";
            public const string PAUSE    = "pause";
            public const string GAME_END = "game_end";
        }

        public static class IDType {
            public const string OFFLINE  = "offline";
            public const string ONLINE   = "online";
            public const string FACEBOOK  = "facebook";
        }

        public static class LetterGameState {
            public const string LETTERS_TIMER = "letters_timer";
        }

        public static class RedirectLinkType {
            public const string FACEBOOK_TTG = "facebook_ttg";
            public const string MORE_TTG = "more_ttg";
        }
    }
}
