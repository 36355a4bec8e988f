/*
 * Zooms the main camera by running DOTween tweens of its orthographic size and position in one
 * sequence. ZoomIn first clamps the target to the screen-bound corners scaled by the zoom factor.
 * It then copies the camera's own z into the target so the move keeps the camera's depth. Both
 * tweens run together after the optional delay, then the optional callback fires.
 */
using DG.Tweening;

using Planes.Game.Aircrafts.OnScreenData;
using Planes.Utilities;

using UnityEngine;

using static Planes.Utilities.DevUtils;
using static Planes.Utilities.ScreenBounds.ScreenWorldPoints;

namespace Planes.Game.Cam
{
    public static class Zoomer
    {
        private static Camera GameCamera => Camera.main;

        public static void ZoomIn(Vector3 target, float value, float time, float delay = 0f, TweenCallback callback = null)
        {
            // The clamp corners are multiplied by value, so a smaller zoom factor gives a smaller
            // allowed area.
            target = ClampToScreenSide(target, value);

            DOTween.Sequence()
                .Append(TweenSize(value, time))
                .Join(TweenPosition(target, time))
                .SetDelay(delay)
                .OnComplete(callback);
        }

        private static Vector3 ClampToScreenSide(Vector3 target, float value)
        {
            target = target.Clamp(ScreenBounds.LeftBottom * value, ScreenBounds.RightUpper * value);
            target = ResetZPosition(target);

            return target;
        }

        private static Vector3 ResetZPosition(Vector3 target)
            => target.SetZ(GameCamera.transform.position.z);

        private static Tweener TweenSize(float value, float time)
        {
            // value multiplies the current size and is not an absolute size. For example, a size
            // of 6 with value 0.5 tweens to 3.
            return GameCamera
                .DOOrthoSize(GameCamera.orthographicSize * value, time);
        }

        private static Tweener TweenPosition(Vector3 target, float time)
        {
            return GameCamera.transform.DOMove(target, time);
        }
    }
}
