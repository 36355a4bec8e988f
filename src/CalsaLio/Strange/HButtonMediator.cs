/*
 * Subscribes the subclass's OnClick to the view's click event on register and unsubscribes it on
 * remove. Show and Hide call the view with default arguments, meaning no delay and an animated
 * hide.
 */
using strange.extensions.signal.impl;

namespace CalsaLio.Strange
{
    /// <summary>
    /// Base mediator class for <see cref="HButton"/>'s
    /// </summary>
    public abstract class HButtonMediator<T> : HMediator<T> where T : HButton
    {
        public override void OnRegister()
        {
            View.OnClick += OnClick;
        }

        public override void OnRemove()
        {
            View.OnClick -= OnClick;
        }

        protected virtual void Show()
        {
            View.Show();
        }

        protected virtual void Hide()
        {
            View.Hide();
        }
        
        protected abstract void OnClick();
    }
}
