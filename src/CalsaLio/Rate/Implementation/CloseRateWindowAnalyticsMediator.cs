/*
 * Logs the "later" analytics event each time the rate window's close button is clicked.
 */
using CalsaLio.Rate.API;

namespace CalsaLio.Rate.Implementation
{
    public class CloseRateWindowAnalyticsMediator : RateWindowButtonAnalyticsMediatorBase
    {
        protected override void OnClick()
        {
            LogEvent("later");
        }
    }
}
