/*
 * Returns a copy of a vector with the given components replaced; for example, (1,2,3).Modify(y: 5)
 * yields (1,5,3), and because Vector3 is a struct the caller's vector is unchanged.
 */
using UnityEngine;

namespace CalsaLio.Utils.Extensions
{
    public static class Vector3Extensions
    {
        public static Vector3 Modify(this Vector3 vector, float? x = null, float? y = null, float? z = null)
        {
            if (x.HasValue)
            {
                vector.x = x.Value;
            }

            if (y.HasValue)
            {
                vector.y = y.Value;
            }

            if (z.HasValue)
            {
                vector.z = z.Value;
            }

            return vector;
        }
    }
}
