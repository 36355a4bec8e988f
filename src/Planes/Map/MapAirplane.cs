/*
 * Keeps a horizontal ScrollRect following this object. Each frame the object's position is read as
 * a screen point. When it lies outside the middle tenth of the view and the scroll position is
 * within 0 to 1, a new content offset is computed that brings it back to the scroll rect's origin,
 * and the content eases toward that offset.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Planes.Map
{
    public class MapAirplane : MonoBehaviour
    {
        [SerializeField]
        private ScrollRect targetObject;
        private Vector3 targetPosition;

        private void Update()
        {
            var viewportPoint = Camera.main.ScreenToViewportPoint(transform.position);
            if (viewportPoint.x > 0.55f && targetObject.horizontalNormalizedPosition <= 1f)
            {
                targetPosition = GetScrollPosition(transform.position);
            }
            else if (viewportPoint.x < 0.45f && targetObject.horizontalNormalizedPosition >= 0f)
            {
                targetPosition = GetScrollPosition(transform.position);
            }
            // Until a threshold is first crossed, targetPosition is still zero, so the content
            // eases toward (0, 0); a factor of 3 × deltaTime closes about 5% of the gap per frame
            // at 60 fps.
            targetObject.content.anchoredPosition = Vector3.Lerp(targetObject.content.anchoredPosition, targetPosition, 3 * Time.deltaTime);
        }

        private Vector2 GetScrollPosition(Vector2 target)
        {
            return new Vector2(targetObject.transform.InverseTransformPoint(targetObject.content.position).x - targetObject.transform.InverseTransformPoint(target).x, targetObject.content.anchoredPosition.y);
        }
    }
}
