/*
 * Depth-first search for a descendant by name: it checks a level's direct children with Find, then
 * recurses into each child in order, returning the first match or null.
 */
using UnityEngine;

namespace CalsaLio.Utils.Extensions
{
    public static class TransformExtensions
    {
        public static Transform FindDeepChild(this Transform aParent, string aName)
        {
            Transform result = aParent.Find(aName);
            if (result != null)
            {
                return result;
            }

            foreach (Transform child in aParent)
            {
                result = FindDeepChild(child, aName);
                if (result != null)
                {
                    return result;
                }
            }

            return null;
        }
    }
}
