/*
 * Unity view that builds a context of type T in Awake, starts it in Start when autoStartContext is
 * set, and on destroy drops it from HContext's per-type registry.
 */
using JetBrains.Annotations;
using strange.extensions.context.impl;
using UnityEngine;

namespace CalsaLio.Strange
{
    public abstract class HContextView<T> : ContextView where T : HContext
    {
        [SerializeField] 
        private bool autoStartContext = true;

        protected HContextView()
        {
        }

        protected virtual void Awake()
        {
            // T needs a constructor that accepts this view, or CreateInstance throws.
            context = (T) System.Activator.CreateInstance(typeof(T), new object[] { this });
        }

        private void Start()
        {
            if (autoStartContext)
            {
                context.Start();
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            if (context != null)
            {
                ((HContext)context).RemoveFromMap();
            }
        }
    }
}
