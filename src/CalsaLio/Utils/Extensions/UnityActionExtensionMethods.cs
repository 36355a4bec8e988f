/*
 * Invokes UnityAction delegates with zero to two arguments only when IsValid accepts them, and
 * reports whether they ran. Each Dispatch returns false, without throwing, for a null action or
 * one whose last target is a destroyed Unity object.
 */
using UnityEngine.Events;

namespace CalsaLio.Utils.Extensions
{
    public static class UnityActionExtensionMethods {
        public static bool Dispatch(this UnityAction action)
        {
            if (action.IsValid())
            {
                action.Invoke();
                return true;
            }

            return false;
        }

        public static bool Dispatch<T>(this UnityAction<T> action, T parameter)
        {
            if (action.IsValid())
            {
                action.Invoke(parameter);
                return true;
            }

            return false;
        }

        public static bool Dispatch<T, U>(this UnityAction<T, U> action, T parameter1, U parameter2)
        {
            if (action.IsValid())
            {
                action.Invoke(parameter1, parameter2);
                return true;
            }

            return false;
        }
    }
}
