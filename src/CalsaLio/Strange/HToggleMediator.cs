/*
 * Base mediator for HToggle views: it subscribes the abstract OnClick on register, unsubscribes on
 * remove, and forwards Setup to the view.
 */
using UnityEngine;
using UnityEngine.Events;

namespace CalsaLio.Strange
{
    public abstract class HToggleMediator<T> : HMediator<T> where T : HToggle
    {
        public override void OnRegister ()
        {
            View.OnClick += OnClick;
        }

        public override void OnRemove ()
        {
            View.OnClick -= OnClick;
        }

        protected void Setup(bool value)
        {
            View.Setup(value);
        }
		
        protected abstract void OnClick(bool value);
    }
}
