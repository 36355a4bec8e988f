// Stand-in for UnityEngine.UI layout and scrolling (ScrollRect, LayoutElement, LayoutRebuilder,
// GraphicRaycaster) and for the UI Extensions helper RectTransform.GetParentCanvas().
// No layout pass runs; the scroll positions are derived from where the content sits.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	// The normalized positions are read from and written to the content's place in this rect,
	// like Unity's: 0 is the left or bottom edge of the content in view, 1 the right or top.
	[RequireComponent(typeof(RectTransform))]
	public class ScrollRect : UIBehaviour
	{
		[SerializeField]
		private RectTransform contentTransform;

		public RectTransform content
		{
			get { return contentTransform; }
			set { contentTransform = value; }
		}

		public float horizontalNormalizedPosition
		{
			get { return GetNormalized(0); }
			set { SetNormalized(value, 0); }
		}

		public float verticalNormalizedPosition
		{
			get { return GetNormalized(1); }
			set { SetNormalized(value, 1); }
		}

		private float GetNormalized(int axis)
		{
			Rect view = ((RectTransform)transform).rect;
			Vector2 min = ContentBounds(out Vector2 max);
			float scrollable = Axis(max - min, axis) - Axis(view.size, axis);
			return scrollable > 0f ? (Axis(view.min, axis) - Axis(min, axis)) / scrollable : 0f;
		}

		private void SetNormalized(float value, int axis)
		{
			if (contentTransform == null)
			{
				return;
			}
			Rect view = ((RectTransform)transform).rect;
			Vector2 min = ContentBounds(out Vector2 max);
			float scrollable = Axis(max - min, axis) - Axis(view.size, axis);
			float shift = Axis(view.min, axis) - value * scrollable - Axis(min, axis);
			Vector3 local = transform.InverseTransformPoint(contentTransform.position);
			local += axis == 0 ? new Vector3(shift, 0f, 0f) : new Vector3(0f, shift, 0f);
			contentTransform.position = transform.TransformPoint(local);
		}

		private static float Axis(Vector2 v, int axis) => axis == 0 ? v.x : v.y;

		// The content's corners in this rect's space (the view's own rect when there is no content).
		private Vector2 ContentBounds(out Vector2 max)
		{
			Rect r = contentTransform != null ? contentTransform.rect : ((RectTransform)transform).rect;
			Transform from = contentTransform != null ? contentTransform : transform;
			max = transform.InverseTransformPoint(from.TransformPoint(r.max));
			return transform.InverseTransformPoint(from.TransformPoint(r.min));
		}
	}

	public class LayoutElement : UIBehaviour
	{
		[SerializeField]
		private float minimumHeight = -1f;

		public float minHeight
		{
			get { return minimumHeight; }
			set { minimumHeight = value; }
		}
	}

	public static class LayoutRebuilder
	{
		public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot)
		{
		}
	}

	public class GraphicRaycaster : UIBehaviour
	{
	}
}

namespace UnityEngine.UI.Extensions
{
	public static class RectTransformExtensions
	{
		// The nearest Canvas on this object or above it, or null.
		public static Canvas GetParentCanvas(this RectTransform rt)
		{
			for (Transform t = rt; t != null; t = t.parent)
			{
				Canvas canvas = t.GetComponent<Canvas>();
				if (canvas != null)
				{
					return canvas;
				}
			}
			return null;
		}
	}
}
