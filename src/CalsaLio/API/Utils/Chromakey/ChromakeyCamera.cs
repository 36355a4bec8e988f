/*
 * Camera version of the chromakey component. At init it remembers the camera's own background
 * color, uses the chromakey color as the background while chromakey is on, and restores the
 * remembered color when it is off.
 */
using UnityEngine;

namespace CalsaLio.API.Utils.Chromakey
{
    public class ChromakeyCamera : ChromakeyComponent
    {
        private Camera targetCamera;
        private Color selfColor;

        protected override void Init()
        {
            // Without a Camera on the same object, init stops with an error and isInitialized
            // stays false, so OnEnable never subscribes Switch.
            targetCamera = GetComponent<Camera>();

            if (targetCamera != null)
            {
                selfColor = targetCamera.backgroundColor;
            }
            else
            {
                Debug.LogErrorFormat("Can't find any Camera at {0} game object", name);
                return;
            }

            isInitialized = true;
        }

        protected override void Switch(Color color, bool isEnabled)
        {
            targetCamera.backgroundColor = isEnabled ? color : selfColor;
        }
    }
}
