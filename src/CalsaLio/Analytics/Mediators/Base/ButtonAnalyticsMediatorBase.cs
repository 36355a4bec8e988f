using CalsaLio.Strange;

namespace CalsaLio.Analytics.Mediators.Base
{
    /// <summary>
    /// Base for button analytics: the subclass logs its event on click.
    /// </summary>
    public abstract class ButtonAnalyticsMediatorBase<T> : HButtonMediator<T> where T : HButton
    {
        [Inject]
        protected IAnalyticsService analytics;

        [Inject]
        protected AnalyticsEventFactory factory;
    }
}
