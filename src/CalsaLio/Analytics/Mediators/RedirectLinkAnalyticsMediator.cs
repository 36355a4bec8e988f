using CalsaLio.GameplayUI.RedirectLinks;
using CalsaLio.Strange;

namespace CalsaLio.Analytics.Mediators
{
    /// <summary>
    /// Logs shows and clicks of a redirect link, with the link type mapped to an analytics label.
    /// </summary>
    public class RedirectLinkAnalyticsMediator : HButtonMediator<RedirectLinkButton>
    {
        [Inject]
        private IAnalyticsService analytics = null;

        [Inject]
        private AnalyticsEventFactory factory = null;

        public override void OnRegister()
        {
            View.OnShow += OnShowButton;
            base.OnRegister();
        }

        private void OnShowButton()
        {
            SendEvent("redirect_button_shown");
        }

        protected override void OnClick()
        {
            SendEvent("redirect_button_clicked");
        }

        private void SendEvent(string eventName)
        {
            analytics.LogEvent(factory.CreateEvent(eventName)
                .ST1("gameplay")
                .ST2("result")
                .ST3(GetButtonAnalyticsType()));
        }

        /// <summary>
        /// Any link type not listed maps to an empty ST3 instead of failing.
        /// </summary>
        private string GetButtonAnalyticsType()
        {
            switch (View.Type)
            {
                case RedirectLinkType.FacebookEvbeTia:
                    return "facebook_ttg";
                case RedirectLinkType.MoreEvbeTia:
                    return "more_ttg";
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
