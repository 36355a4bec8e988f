/*
 * Treats a delegate as callable when it is static or its target is neither null nor a destroyed
 * Unity object.
 */
using System;
using UnityEngine.Events;

namespace CalsaLio.Utils.Extensions
{   
    public static class DelegateExtensionMethods
    {
        public static bool IsValid (this Delegate del)
        {
            return del != null && (del.Method.IsStatic || (del.Target != null && !del.Target.Equals(null)));
        }
    }
}
