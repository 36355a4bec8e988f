/*
 * Logs shown and clicked events for a redirect link button under gameplay and result. The third
 * category comes from the view's link type, which is read each time an event is sent.
 */
using CalsaLio.GameplayUI.RedirectLinks;
using CalsaLio.Strange;

namespace CalsaLio.Analytics.Mediators
{
    public class RedirectLinkAnalyticsMediator : HButtonMediator<RedirectLinkButton>
    {
        [Inject]
        private IAnalyticsService analytics = null;

        [Inject]
        private AnalyticsEventFactory factory = null;

        public override void OnRegister()
        {
            // Subscribes before base registration; OnRemove unsubscribes before base removal.
            View.OnShow += OnShowButton;
            base.OnRegister();
        }

        private void OnShowButton()
        {
            SendEvent(AnalyticsCategory.Gameplay.Result.REDIRECT_BUTTON_SHOWN);
        }

        protected override void OnClick()
        {
            SendEvent(AnalyticsCategory.Gameplay.Result.REDIRECT_BUTTON_CLICKED);
        }

        private void SendEvent(string eventName)
        {
            analytics.LogEvent(factory.CreateEvent(eventName)
                .ST1(AnalyticsCategory.GAMEPLAY)
                .ST2(AnalyticsCategory.Gameplay.RESULT)
                .ST3(GetButtonAnalyticsType()));
        }

        /// <summary>
        /// Maps the two known link types to their analytics values. Any other type falls to the
        /// default and returns an empty string, so the event is still logged, with an empty third
        /// category.
        /// </summary>
        private string GetButtonAnalyticsType()
        {
            switch (View.Type)
            {
                case RedirectLinkType.FacebookEvbeTia:
                    return AnalyticsValue.RedirectLinkType.FACEBOOK_TTG;
                case RedirectLinkType.MoreEvbeTia:
                    return AnalyticsValue.RedirectLinkType.MORE_TTG;
                default:
                    return string.Empty;
            }
        }

        public override void OnRemove()
        {
            View.OnShow -= OnShowButton;
            base.OnRemove();
        }
    }
}
