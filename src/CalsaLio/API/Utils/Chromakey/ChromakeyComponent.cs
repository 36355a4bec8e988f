/*
 * Base for components that follow a global chromakey switch. Outside the editor in a non-debug
 * build the component destroys itself in Awake. Otherwise the subclass Init runs, and only once it
 * sets isInitialized does OnEnable subscribe Switch and apply the current state.
 */
using UnityEngine;

namespace CalsaLio.API.Utils.Chromakey
{
    public abstract class ChromakeyComponent : MonoBehaviour
    {
        /// <summary>
        /// Set by a subclass's Init only after it has found everything Switch needs.
        /// </summary>
        protected bool isInitialized;

        protected abstract void Init();

        protected abstract void Switch(Color color, bool isEnabled);

        private void Awake()
        {
            if (!Application.isEditor && !(Debug.isDebugBuild))
            {
                Destroy(this);
                return;
            }
            
            Init();
        }

        private void OnEnable()
        {
            if (!isInitialized)
                return;

            HApi.Development.OnChromakeyStateSwitched += Switch;
            // Applies the current state right away, since subscribing alone would leave the object
            // unchanged until the next switch.
            Switch(HApi.Development.GetChromakeyColor(), HApi.Development.IsChromakeyEnabled());
        }

        private void OnDisable()
        {
            // Unsubscribes unconditionally; removing a handler that was never added does nothing
            // for a C# event.
            HApi.Development.OnChromakeyStateSwitched -= Switch;
        }
    }
}
