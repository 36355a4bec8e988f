/*
 * Converts a centimetre drag threshold into pixels for the EventSystem on the same object each
 * time the component is enabled.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace CalsaLio.Utils.UI {
    [RequireComponent(typeof(EventSystem))]
    public class PhysicalDragThreshold : MonoBehaviour {
        private const float INCH_TO_CM = 2.54f;

        [SerializeField]
        private float dragThresholdCM = 0.5f;

        private void OnEnable() {
            SetDragThreshold();
        }

        private void SetDragThreshold() {
            EventSystem system = GetComponent<EventSystem>();
            // Uses the screen's reported DPI and truncates, so 0.5 cm at 326 dpi gives 64.17,
            // stored as 64 pixels.
            system.pixelDragThreshold = (int)(dragThresholdCM * Screen.dpi / INCH_TO_CM);
        }
    }
}
