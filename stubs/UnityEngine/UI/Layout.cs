// Stand-in for UnityEngine.UI layout and scrolling (ScrollRect, LayoutElement, LayoutRebuilder,
// GraphicRaycaster) and for the UI Extensions helper RectTransform.GetParentCanvas().
// No layout pass runs: the components keep the values scripts set.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class ScrollRect : UIBehaviour
	{
		[SerializeField]
		private RectTransform contentTransform;
		[SerializeField]
		private float verticalPosition = 1f;

		public RectTransform content
		{
			get { return contentTransform; }
			set { contentTransform = value; }
		}

		public float verticalNormalizedPosition
		{
			get { return verticalPosition; }
			set { verticalPosition = value; }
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
