/*
 * Makes a shadow copy the target's scale and rotation and follow its position plus an offset that
 * shrinks with the target's x scale. It also runs in edit mode.
 */
using UnityEngine;

namespace Planes.UI
{
	[ExecuteInEditMode]
	public class UIShadow : MonoBehaviour
	{
		[SerializeField]
		private Vector3 offset = default;
		[SerializeField]
		private RectTransform target = default;
		[SerializeField]
		private float zeroOffsetScale = 0.5f;

		private void LateUpdate()
		{
			transform.position = target.position + GetOffsetByScale();
			transform.localScale = target.localScale;
			transform.rotation = target.rotation;
		}

		private Vector3 GetOffsetByScale()
		{
			// With zeroOffsetScale 0.5, t runs from -1.5 to 1. A scale of 1 gives the full offset,
			// and 0.6 gives t = 0. Vector3.Lerp clamps t, so any scale up to 0.6 gives no offset.
			float t = Mathf.Lerp(1f * (-1f - zeroOffsetScale), 1f, target.localScale.x);
			return Vector3.Lerp(Vector3.zero, offset, t);
		}

        private void OnValidate()
        {
            if(target == null)
            {
                Debug.LogError($"Target null");
            }
        }
	}
}
