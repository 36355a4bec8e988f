/*
 * Logs a thumbsdown event, tagged menu and rate, on each down-vote click.
 */
using CalsaLio.Rate.API;

namespace CalsaLio.Rate.Implementation
{
    public class DownVoteButtonAnalyticsMediator : RateWindowButtonAnalyticsMediatorBase
    {
        protected override void OnClick()
        {
            LogEvent("thumbsdown");
        }
    }
}
