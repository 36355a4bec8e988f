/*
 * Logs a no-thanks click under gameplay and continue on each skip button click. It also logs a
 * no-thanks shown event from Unity's OnEnable whenever the button is enabled.
 */
using CalsaLio.Analytics.Models;
using CalsaLio.GameplayUI.Continue;
using CalsaLio.Strange;

namespace CalsaLio.Analytics.Mediators
{
    public class SkipContinueAnalyticsMediator : HButtonMediator<SkipContinueButton>
    {
        [Inject]
        private IAnalyticsService analytics = null;

        [Inject]
        private AnalyticsEventFactory factory = null;

        [Inject]
        private ContinueAnalyticsModel continueAnalytics = null;

        protected override void OnClick()
        {
            analytics.LogEvent(factory.CreateEvent(AnalyticsCategory.Gameplay.Continue.NO_THANKS_BUTTON_CLICK)
                .ST1(AnalyticsCategory.GAMEPLAY)
                .ST2(AnalyticsCategory.Gameplay.CONTINUE));
        }

        private void OnEnable()
        {
            // The shown event needs ContinueAnalyticsModel to have seen a game start. That model
            // never clears its flag, so after the first start every enable logs.
            if (continueAnalytics.CanLogContinue)
            {
                analytics.LogEvent(factory.CreateEvent(AnalyticsCategory.Gameplay.Continue.NO_THANKS_BUTTON_SHOWN)
                    .ST1(AnalyticsCategory.GAMEPLAY)
                    .ST2(AnalyticsCategory.Gameplay.CONTINUE));
            }
        }
    }
}
