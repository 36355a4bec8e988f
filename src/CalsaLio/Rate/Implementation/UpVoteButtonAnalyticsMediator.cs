/*
 * Logs a thumbsup analytics event, tagged with menu and rate by the base class, on each up-vote
 * click.
 */
using CalsaLio.Analytics;
using CalsaLio.Rate.API;
using CalsaLio.Strange.Audio;
using CalsaLio.Windows;

namespace CalsaLio.Rate.Implementation
{
    public class UpVoteButtonAnalyticsMediator : RateWindowButtonAnalyticsMediatorBase
    {
        protected override void OnClick()
        {
            LogEvent("thumbsup");
        }
    }
}
