/*
 * Base mediator for consent windows. It gives subclasses HideWindow, which asks the shared window
 * model to close this view.
 */
using CalsaLio.GDPR.API.Windows;
using CalsaLio.Strange;
using CalsaLio.Windows;

namespace CalsaLio.GDPR.Implementation.Mediators
{
    public class GDPRWindowMediator<T> : HMediator<T> where T : GDPRWindow
    {
        [Inject]
        protected IWindowModel windowModel;
        
        protected void HideWindow()
        {
            windowModel.Hide(View);
        }
    }
}
