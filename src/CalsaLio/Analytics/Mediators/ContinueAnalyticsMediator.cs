/*
 * Logs continue button clicks and shows under the gameplay and continue categories through one
 * LogEvent helper. Clicks are always logged; shows only while the injected ContinueAnalyticsModel
 * reports CanLogContinue.
 */
using CalsaLio.Analytics.Mediators.Base;
using CalsaLio.Analytics.Models;
using CalsaLio.GameplayUI.Continue;

namespace CalsaLio.Analytics.Mediators
{
    /// <summary>
    /// Logs continue button clicks, and shows once a game has started.
    /// </summary>
    public class ContinueAnalyticsMediator : ButtonAnalyticsMediatorBase<ContinueButton>
    {
        [Inject]
        private ContinueAnalyticsModel continueAnalytics = null;

        public override void OnRegister()
        {
            base.OnRegister();
            View.OnShow += OnButtonShown;
        }

        public override void OnRemove()
        {
            base.OnRemove();
            View.OnShow -= OnButtonShown;
        }

        /// <summary>
        /// A show that arrives while CanLogContinue is false is dropped, not deferred until it
        /// turns true.
        /// </summary>
        private void OnButtonShown()
        {
            if (continueAnalytics.CanLogContinue)
                LogEvent(AnalyticsCategory.Gameplay.Continue.CONTINUE_BUTTON_SHOWN);
        }

        protected override void OnClick()
        {
            LogEvent(AnalyticsCategory.Gameplay.Continue.CONTINUE_BUTTON_CLICK);
        }

        private void LogEvent(string eventName)
        {
            analytics.LogEvent(factory.CreateEvent(eventName)
                .ST1(AnalyticsCategory.GAMEPLAY)
                .ST2(AnalyticsCategory.Gameplay.CONTINUE));
        }
    }
}
