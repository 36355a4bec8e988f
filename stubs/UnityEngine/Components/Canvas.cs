// Stand-in for the UnityEngine canvas components (Canvas, CanvasGroup, CanvasRenderer): nothing is
// drawn, but the draw order is derived like Unity's: canvases by sortingOrder, then enable order;
// elements inside a canvas by hierarchy order.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum RenderMode
	{
		ScreenSpaceOverlay = 0,
		ScreenSpaceCamera = 1,
		WorldSpace = 2
	}

	public sealed class Canvas : Behaviour
	{
		private static readonly List<Canvas> enabledCanvases = new List<Canvas>();

		[SerializeField]
		private RenderMode mode;
		[SerializeField]
		private Camera cameraRef;
		[SerializeField]
		private int order;

		public RenderMode renderMode
		{
			get { return mode; }
			set { mode = value; }
		}

		public Camera worldCamera
		{
			get { return cameraRef; }
			set { cameraRef = value; }
		}

		public int sortingOrder
		{
			get { return order; }
			set { order = value; }
		}

		// How many enabled canvases draw before this one.
		public int renderOrder
		{
			get
			{
				int index = enabledCanvases.IndexOf(this);
				int before = 0;
				for (int i = 0; i < enabledCanvases.Count; i++)
				{
					Canvas other = enabledCanvases[i];
					if (other.order < order || (other.order == order && i < index))
					{
						before++;
					}
				}
				return before;
			}
		}

		public static void ForceUpdateCanvases()
		{
		}

		internal override void OnEngineEnable()
		{
			base.OnEngineEnable();
			enabledCanvases.Add(this);
		}

		internal override void OnEngineDisable()
		{
			base.OnEngineDisable();
			enabledCanvases.Remove(this);
		}
	}

	public sealed class CanvasGroup : Behaviour
	{
		[SerializeField]
		private float groupAlpha = 1f;
		[SerializeField]
		private bool groupInteractable = true;
		[SerializeField]
		private bool groupBlocksRaycasts = true;

		public float alpha
		{
			get { return groupAlpha; }
			set { groupAlpha = Mathf.Clamp01(value); }
		}

		public bool interactable
		{
			get { return groupInteractable; }
			set { groupInteractable = value; }
		}

		public bool blocksRaycasts
		{
			get { return groupBlocksRaycasts; }
			set { groupBlocksRaycasts = value; }
		}
	}

	public sealed class CanvasRenderer : Component
	{
		// The position of this element in its canvas's draw order (hierarchy order, active only).
		public int relativeDepth
		{
			get
			{
				Transform root = transform;
				for (Transform t = transform; t != null; t = t.parent)
				{
					root = t;
					if (t.GetComponent<Canvas>() != null)
					{
						break;
					}
				}
				int depth = 0;
				return Count(root, ref depth) ? depth : -1;
			}
		}

		private bool Count(Transform node, ref int depth)
		{
			if (node == transform)
			{
				return true;
			}
			if (node.GetComponent<CanvasRenderer>() != null)
			{
				depth++;
			}
			for (int i = 0; i < node.childCount; i++)
			{
				Transform child = node.GetChild(i);
				if (child.gameObject.activeSelf && Count(child, ref depth))
				{
					return true;
				}
			}
			return false;
		}
	}
}
