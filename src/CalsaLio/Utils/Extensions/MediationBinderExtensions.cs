/*
 * Looks up the mediation binding for view type T and returns null when the binding isn't an
 * IMediationBinding.
 */
using strange.extensions.mediation.api;
using UnityEngine;

namespace CalsaLio.Utils.Extensions
{
    public static class MediationBinderExtensions
    {
        public static IMediationBinding GetMediationBinding<T>(this IMediationBinder binder) where T: MonoBehaviour
        {
            return binder.GetBinding<T>() as IMediationBinding;
        }
    }
}
