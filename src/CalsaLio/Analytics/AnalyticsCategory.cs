/*
 * Names analytics categories, events and parameter keys as string constants, nested by category so
 * call sites read like paths such as AnalyticsCategory.Menu.Options.MUSIC_TURNED_OFF. A constant
 * naming a subgroup is often paired with a nested class of the same name holding that subgroup's
 * events, as CROSS_PROMO with CrossPromo or PROFILE with Profile, and Params classes hold
 * parameter keys. Nothing is computed here: renaming a constant is harmless, but changing a value
 * changes the event name everywhere it is used.
 */
namespace CalsaLio.Analytics
{
    public static class AnalyticsCategory
    {
        /// <summary>
        /// Top-level category names, each with a matching nested class below, where IAP_PURCHASE
        /// pairs with IApPurchase; Advertisement has no category constant of its own.
        /// </summary>
        public const string LAUNCH = "launch";
        public const string MONETIZATION = "monetization";
        public const string IAP_PURCHASE = "iap_purchase";
        public const string MENU = "menu";
        public const string GAMEPLAY = "gameplay";
        public const string BONUS = "bonus";

        public static class Menu
        {
            /// <summary>
            /// OPTIONS_CLOSED is an event; the constants after it name the Menu subgroups whose
            /// events sit in the Custom, Options, Button, Rate and Exit classes.
            /// </summary>
            public const string OPTIONS_CLOSED = "options_closed";

            public const string CUSTOM = "custom";
            public const string OPTIONS = "options";
            public const string BUTTON = "button";
            public const string RATE = "rate";
            public const string EXIT = "exit";

            public static class Custom
            {
                public const string PRESET_CHOSEN = "preset_chosen";
                public const string PRESET_UNLOCKED = "preset_unlocked";
                public const string PRESET_LOCKED = "preset_locked";
                
                public const string RETENTION = "retention";

                public static class Retention
                {
                    public static string GIFT_CLAIMED = "gift_claimed";

                    /// <summary>
                    /// Parameter keys for the Retention events.
                    /// </summary>
                    public static class Params
                    {
                        public const string ITEM_ID = "item_id";
                        public const string ITEM_VALUE = "item_value";
                    }
                }

                /// <summary>
                /// Parameter key for the preset events in Custom; this is a different class from
                /// the Retention.Params above it.
                /// </summary>
                public static class Params
                {
                    public const string PRESET_ID = "preset_id";
                }
            }
            
            public static class Button
            {
                public const string RANK_CLICKED = "rank_clicked";
                public const string RANK_CLOSED = "rank_closed";
                
                public const string OPTIONS_CLICKED = "options_clicked";
                public const string PRESETS_CLICKED = "presets_clicked";
                public const string RATE_SHOWN = "rate_shown";
                public const string RATE_CLICKED = "rate_clicked";
                
                /// <summary>
                /// Pairs with the CrossPromo class below, whose events carry the game_name
                /// parameter.
                /// </summary>
                public const string CROSS_PROMO = "cross_promo";
                
                public static class CrossPromo
                {
                    public const string CROSS_PROMO_CLICK = "cross_promo_click";
                    public const string CROSS_PROMO_SHOWN = "cross_promo_shown";

                    public static class Params
                    {
                        public const string GAME_NAME = "game_name";
                    }
                }
            }

            /// <summary>
            /// Exit-confirmation dialog: one event when it is displayed and one for each answer.
            /// </summary>
            public static class Exit
            {
                public const string GAME_EXIT_DISPLAYED = "game_exit_displayed";
                public const string GAME_EXIT_YES = "game_exit_yes";
                public const string GAME_EXIT_NO = "game_exit_no";
            }

            /// <summary>
            /// Options-screen events; each on/off setting has a pair of event names, one per state.
            /// </summary>
            public static class Options
            {
                public const string MUSIC_TURNED_OFF = "music_turned_off";
                public const string MUSIC_TURNED_ON = "music_turned_on";

                public const string SOUND_TURNED_OFF = "sound_turned_off";
                public const string SOUND_TURNED_ON = "sound_turned_on";

                public const string PERSONALIZED_ADS_TURNED_OFF = "personalized_ads_turned_off";
                public const string PERSONALIZED_ADS_TURNED_ON = "personalized_ads_turned_on";

                public const string ABOUT_CLICKED = "about_clicked";
                public const string ABOUT_CLOSED = "about_closed";

                public const string GDPR_CLICKED = "gdpr_clicked";
                public const string GDPR_DISPLAYED = "gdpr_displayed";

                public const string CONTACT_SUPPORT_CLICKED = "contact_support_clicked";

                public const string RESTORE_IOS_CLICKED = "restore_ios_iap_clicked";
                public const string RESTORE_IOS_CLICKED_AFTER_RESTORE = "restore_ios_iap_clicked_after_restore";
                
                public const string PROFILE = "profile";
                
                public static class Profile
                {
                    public const string NAME_CHANGED = "name_changed";
                    public const string AVATAR_CHANGED = "avatar_changed";
                }
            }

            /// <summary>
            /// Rating-prompt answers; THUMBSDOWN_WINDOW names the follow-up window whose answers
            /// live in ThumbsdownWindow.
            /// </summary>
            public static class Rate
            {
                public const string THUMBSUP = "thumbsup";
                public const string THUMBSDOWN = "thumbsdown";
                public const string LATER = "later";
                /// <summary>
                /// Rate.LATER and ThumbsdownWindow.LATER share the value later, so only the
                /// enclosing class tells them apart at the call site.
                /// </summary>
                public const string THUMBSDOWN_WINDOW = "thumbsdown_window";
                
                public static class ThumbsdownWindow
                {
                    public const string FEEDBACK = "feedback";
                    public const string LATER = "later";
                }
            }
        }

        /// <summary>
        /// Ad-level events, plus the ad_type parameter with its allowed values in AdType.
        /// </summary>
        public static class Advertisement
        {
            /// <summary>
            /// These two values are PascalCase, unlike every other value in this class tree, so
            /// they must be typed exactly as here if written anywhere else.
            /// </summary>
            public const string AD_CLICK = "AdClick";
            public const string AD_IMPRESSION = "AdImpression";

            public const string AD_TYPE = "ad_type";

            public static class AdType
            {
                public const string BANNER = "banner";
                public const string INTERSTITIAL = "interstitial";
                public const string REWARDED_VIDEO = "rewarded_video";
            }
        }

        /// <summary>
        /// Bonus modes Challenges and LettersGame; LETTERS_GAME names the second, while Challenges
        /// has no subgroup constant.
        /// </summary>
        public static class Bonus
        {
            public const string LETTERS_GAME = "letters_game";

            /// <summary>
            /// Challenge events follow the screens in order: entry button, list screen, a single
            /// challenge, then the fail, success and restart-window outcomes.
            /// </summary>
            public static class Challenges
            {
                public const string CHALLENGE_BUTTON_SHOW = "challenge_button_show";
                public const string CHALLENGE_BUTTON_CLICKED = "challenge_button_clicked";
                
                public const string CHALLENGE_SCREEN_SHOW = "challenge_screen_show";
                public const string CHALLENGE_SCREEN_CLOSED = "challenge_screen_closed";

                public const string CHALLENGE_CLICKED = "challenge_clicked";

                public const string CHALLENGE_SHOW = "challenge_show";
                public const string CHALLENGE_CLOSED = "challenge_closed";
                public const string CHALLENGE_START = "challenge_start";

                public const string CHALLENGE_FAIL_SHOW = "challenge_fail_show";
                public const string CHALLENGE_FAIL_TRY_AGAIN = "challenge_fail_try_again";
                public const string CHALLENGE_FAIL_OK = "challenge_fail_ok";

                public const string CHALLENGE_SUCCESS_SHOW = "challenge_success_show";
                public const string CHALLENGE_SUCCESS_OK = "challenge_success_ok";

                public const string CHALLENGE_RESTART_WINDOW_SHOW = "challenge_restart_window_show";
                public const string CHALLENGE_RESTART_WINDOW_OK = "challenge_restart_window_ok";
                public const string CHALLENGE_RESTART_WINDOW_LEAVE = "challenge_restart_window_leave";

                /// <summary>
                /// Key for the count of challenges completed successfully.
                /// </summary>
                public static class Params
                {
                    public const string SUCCESSFUL_CHALLENGES = "successful_challenges";
                }
                
                /// <summary>
                /// Each value repeats the matching Challenges event string, alongside menu and
                /// challenge; they are separate literals, so changing one does not change the
                /// other.
                /// </summary>
                public static class Trigger
                {
                    public const string MENU = "menu";
                    public const string CHALLENGE = "challenge";
                    public const string CHALLENGE_RESTART_WINDOW_LEAVE = "challenge_restart_window_leave";
                    public const string CHALLENGE_RESTART_WINDOW_OK = "challenge_restart_window_ok";
                    public const string CHALLENGE_FAIL_OK = "challenge_fail_ok";
                    public const string CHALLENGE_FAIL_TRY_AGAIN = "challenge_fail_try_again";
                    public const string CHALLENGE_SUCCESS_OK = "challenge_success_ok";
                }
            }
            
            /// <summary>
            /// Letters bonus events in show/close and click/finish pairs, with their own Params for
            /// collected letters and speed-up progress.
            /// </summary>
            public static class LettersGame
            {
                public const string LETTERS_BUTTON_SHOW = "letters_button_show";
                public const string LETTERS_BUTTON_CLICKED = "letters_button_clicked";

                public const string LETTERS_SCREEN_SHOW = "letters_screen_show";
                public const string LETTERS_SCREEN_CLOSED = "letters_screen_closed";

                public const string LETTERS_TIMER_SHOW = "letter_timer_show";
                public const string LETTERS_TIMER_CLOSED = "letters_timer_closed";
                
                public const string FREE_LETTER_CLICKED = "free_letter_clicked";
                public const string FREE_LETTER_FINISHED = "free_letter_finished";

                public const string LETTERS_SPEEDUP_CLICKED = "letters_speedup_clicked";
                public const string LETTERS_SPEEDUP_FINISHED = "letters_speedup_finished";

                public static class Params
                {
                    public const string LETTERS_COLLECTED = "letters_collected";
                    public const string WORD_LENGHT = "word_length";
                    
                    public const string SPEEDUP_STEPS_COMPLETED = "speedup_steps_completed";
                    public const string SPEEDUP_STEPS_TO_COMPLETE = "speedup_steps_to_complete";
                    public const string VIDEO_AVAILABLE = "video_available";
                }
            }
        }

        /// <summary>
        /// Game session events, with parameter keys and name patterns mixed in among them.
        /// </summary>
        public static class Gameplay
        {
            public const string GAME_STARTED = "game_started";
            public const string GAME_PAUSED = "game_paused";
            public const string GAME_RESUMED = "game_resumed";
            public const string GAME_FINISHED = "game_finished";
            public const string GAME_CONTINUED = "game_continued";
            public const string GAME_EXITED = "game_exited";

            /// <summary>
            /// HSCORE_ and DEATH_ end in an underscore so a suffix can be joined on; for example,
            /// DEATH_ + 3 gives death_3.
            /// </summary>
            public const string HSCORE_ = "hscore_";
            public const string FOCUS_LOST = "focus_lost";
            public const string DEATH_ = "death_";

            public const string PREFAB_NAME = "prefab_name";
            /// <summary>
            /// A composite format string: string.Format(PLAYED_N_TIMES, 5) gives played_5_times.
            /// </summary>
            public const string PLAYED_N_TIMES = "played_{0}_times";
            public const string RESULT = "result";

            /// <summary>
            /// Subgroup name paired with the Continue class; RESULT above pairs the same way with
            /// Result.
            /// </summary>
            public const string CONTINUE = "continue";

            /// <summary>
            /// Continue-offer events: the button shown or clicked, the timer running out, and the
            /// decline button shown or clicked.
            /// </summary>
            public static class Continue
            {
                public const string CONTINUE_BUTTON_SHOWN = "continue_button_shown";
                public const string CONTINUE_BUTTON_CLICK = "continue_button_click";
                public const string CONTINUE_TIME_END = "continue_time_end";

                public const string NO_THANKS_BUTTON_SHOWN = "no_thanks_button_shown";
                public const string NO_THANKS_BUTTON_CLICK = "no_thanks_button_click";
            }

            public static class Result
            {
                public const string REWARD_CLICKED = "reward_clicked";
                public const string REWARD_COLLECTED = "reward_collected";
                public const string REWARD_SHOWN = "reward_shown";

                public const string REDIRECT_BUTTON_SHOWN = "redirect_button_shown";
                public const string REDIRECT_BUTTON_CLICKED = "redirect_button_clicked";
            }
        }

        public static class IApPurchase
        {
            /// <summary>
            /// APPS_FLYER_PURCHASE and the Params keys use the af_ prefix, unlike the
            /// attempt-to-failed purchase states listed after it.
            /// </summary>
            public const string APPS_FLYER_PURCHASE = "af_purchase";
            
            public const string ATTEMPT = "attempt";
            public const string COMPLETED = "completed";
            public const string CANCELLED = "cancelled";
            public const string FAILED = "failed";

            /// <summary>
            /// Restore outcomes: a single completed event for gp, and a completed and failed pair
            /// for ios.
            /// </summary>
            public const string RESTORE_GP = "restore_gp_iap_completed";
            public const string RESTORE_IOS_COMPLETED = "restore_ios_iap_completed";
            public const string RESTORE_IOS_FAILED = "restore_ios_iap_failed";

            /// <summary>
            /// Keys in the same af_ naming as APPS_FLYER_PURCHASE.
            /// </summary>
            public static class Params
            {
                public const string APPS_FLYER_REVENUE = "af_revenue";
                public const string APPS_FLYER_CURRENCY = "af_currency";
            }
        }

        public static class Launch
        {
            /// <summary>
            /// Launch.LAUNCH has the same value as the top-level LAUNCH category, so the category
            /// and this event share one name.
            /// </summary>
            public const string LAUNCH = "launch";
            public const string RESUME = "resume";
            public const string LAUNCH_OPENED = "launch_opened";
            public const string BACK_OPENED = "back_opened";
            
        }

        /// <summary>
        /// Video start, finish and skip events, plus a banner subgroup; Params holds the rewarded
        /// key.
        /// </summary>
        public static class Monetization
        {
            public const string VIDEO_STARTED = "video_started";
            public const string VIDEO_FINISHED = "video_finished";
            public const string VIDEO_SKIPPED = "video_skipped";

            /// <summary>
            /// Same value as Advertisement.AdType.BANNER; the Banner class below holds this
            /// subgroup's events.
            /// </summary>
            public const string BANNER = "banner";

            public static class Banner
            {
                public const string AD_DISPLAYED = "ad_displayed";
                public const string AD_CLICKED = "ad_clicked";
            }

            public static class Params
            {
                public const string REWARDED = "rewarded";
            }
        }
    }
}
