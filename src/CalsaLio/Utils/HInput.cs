/*
 * Reads only touch input and uses the first touch for position and press start; with no touches,
 * pressed and down are false and the position is (0,0).
 */
using UnityEngine;

namespace CalsaLio.Utils
{
    public static class HInput
    {
        public static bool IsInputPressed()
        {
            return Input.touches.Length > 0;
        }

        public static bool IsInputDown()
        {
            if (Input.touches.Length == 0)
                return false;

            return Input.touches[0].phase == TouchPhase.Began;
        }

        public static Vector2 GetInputPosition()
        {
            if (Input.touches.Length == 0)
                return Vector2.zero;

            return Input.touches[0].position;
        }
    }
}
