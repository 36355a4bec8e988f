/*
 * Mediator that looks up its view component of type T on the same GameObject on first access and
 * caches it.
 */
using strange.extensions.mediation.impl;
using UnityEngine;

namespace CalsaLio.Strange
{   
    public class HMediator<T> : Mediator
    {
        private T view;
    
        protected T View
        {
            get
            {
                if (view == null)
                {
                    view = GetComponent<T>();
                }
                return view;
            }
        }
    }
}
