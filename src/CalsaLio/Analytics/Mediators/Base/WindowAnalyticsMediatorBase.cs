using CalsaLio.Strange;
using CalsaLio.Windows;

namespace CalsaLio.Analytics.Mediators.Base
{
    /// <summary>
    /// Base for window analytics: the subclass logs its event when the window hides.
    /// </summary>
    public abstract class WindowAnalyticsMediatorBase<T> : HMediator<T> where T : Window
    {
        public override void OnRegister()
        {
            View.OnWindowHide += LogCloseEvent;
        }

        public override void OnRemove()
        {
            View.OnWindowHide -= LogCloseEvent;
        }

        protected abstract void LogCloseEvent();
    }
}
