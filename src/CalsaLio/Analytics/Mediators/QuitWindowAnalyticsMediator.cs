/*
 * Logs that the exit prompt was displayed when the mediator registers. On removal it logs the
 * declined-exit event unless the quit flag is set. The flag is set only by the OnApplicationQuit
 * Unity message, so removal during application quit logs no decline.
 */
using CalsaLio.Quit;
using CalsaLio.Strange;

namespace CalsaLio.Analytics.Mediators
{
    public class QuitWindowAnalyticsMediator : HMediator<QuitWindow>
    {
        [Inject]
        private IAnalyticsService analytics = null;

        [Inject]
        private AnalyticsEventFactory factory = null;

        /// <summary>
        /// Set only in OnApplicationQuit and never cleared.
        /// </summary>
        private bool isQuitting = false;

        public override void OnRegister()
        {
            analytics.LogEvent(factory.CreateEvent(AnalyticsCategory.Menu.Exit.GAME_EXIT_DISPLAYED)
                .ST1(AnalyticsCategory.MENU)
                .ST2(AnalyticsCategory.Menu.EXIT));
        }

        public override void OnRemove()
        {
            if (!isQuitting)
            {
                analytics.LogEvent(factory.CreateEvent(AnalyticsCategory.Menu.Exit.GAME_EXIT_NO)
                    .ST1(AnalyticsCategory.MENU)
                    .ST2(AnalyticsCategory.Menu.EXIT));
            }
        }

        private void OnApplicationQuit()
        {
            isQuitting = true;
        }
    }
}
