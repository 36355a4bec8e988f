// Stand-in for the Unity engine: Transform (hierarchy, sibling order, local and world position,
// rotation and scale) and RectTransform (anchors, size, pivot, anchored position, rect).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum Space
	{
		World,
		Self
	}

	public class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> children = new List<Transform>();
		private Transform parentTransform;

		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;

		public Transform parent
		{
			get => parentTransform;
			set => SetParent(value, true);
		}

		public Transform root => parentTransform == null ? this : parentTransform.root;
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
		/// <summary>
		/// Iterates a copy of the children taken when the loop starts, so reparenting, adding or
		/// destroying children inside a foreach does not change what it visits. Unity's enumerator
		/// reads the live child list by index.
		/// </summary>
		public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();

		public Vector3 position
		{
			get => parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition);
			set => localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value);
		}

		public Quaternion rotation
		{
			get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
			set => localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
		}

		public Vector3 lossyScale => parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale);

		public Vector3 eulerAngles
		{
			get => rotation.eulerAngles;
			set => rotation = Quaternion.Euler(value);
		}

		public Vector3 localEulerAngles
		{
			get => localRotation.eulerAngles;
			set => localRotation = Quaternion.Euler(value);
		}

		public Vector3 up => rotation * Vector3.up;
		public Vector3 right => rotation * Vector3.right;
		public Vector3 forward => rotation * Vector3.forward;

		public Vector3 TransformPoint(Vector3 point)
		{
			Vector3 local = localPosition + localRotation * Vector3.Scale(localScale, point);
			return parentTransform == null ? local : parentTransform.TransformPoint(local);
		}

		public Vector3 InverseTransformPoint(Vector3 point)
		{
			Vector3 inParent = parentTransform == null ? point : parentTransform.InverseTransformPoint(point);
			Vector3 unrotated = Quaternion.Inverse(localRotation) * (inParent - localPosition);
			return new Vector3(Divide(unrotated.x, localScale.x), Divide(unrotated.y, localScale.y), Divide(unrotated.z, localScale.z));
		}

		private static float Divide(float value, float scale) => scale == 0f ? 0f : value / scale;

		public Vector3 TransformDirection(Vector3 direction) => rotation * direction;

		public void Translate(Vector3 translation) => position += rotation * translation;

		public void Rotate(Vector3 axis, float angle) => localRotation = localRotation * Quaternion.AngleAxis(angle, axis);

		public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers);

		public void SetPositionAndRotation(Vector3 newPosition, Quaternion newRotation)
		{
			position = newPosition;
			rotation = newRotation;
		}

		public void SetParent(Transform newParent) => SetParent(newParent, true);

		public void SetParent(Transform newParent, bool worldPositionStays)
		{
			if (newParent == parentTransform) return;
			Vector3 worldPosition = position;
			Quaternion worldRotation = rotation;
			Vector3 worldScale = lossyScale;
			var oldScene = root.gameObject.sceneData;
			if (parentTransform != null) parentTransform.children.Remove(this);
			else gameObject.sceneData?.roots.Remove(gameObject);
			parentTransform = newParent;
			if (newParent != null)
			{
				newParent.children.Add(this);
				gameObject.sceneData = null;
			}
			else
			{
				gameObject.sceneData = oldScene;
				oldScene?.roots.Add(gameObject);
			}
			if (worldPositionStays)
			{
				position = worldPosition;
				rotation = worldRotation;
				Vector3 parentScale = newParent == null ? Vector3.one : newParent.lossyScale;
				localScale = new Vector3(Divide(worldScale.x, parentScale.x), Divide(worldScale.y, parentScale.y), Divide(worldScale.z, parentScale.z));
			}
			EngineLoop.Reconcile(gameObject);
		}

		public int GetSiblingIndex() => parentTransform == null ? SiblingList().IndexOf(gameObject) : parentTransform.children.IndexOf(this);

		private List<GameObject> SiblingList() => gameObject.sceneData?.roots ?? new List<GameObject>();

		public void SetSiblingIndex(int index)
		{
			if (parentTransform == null)
			{
				List<GameObject> roots = SiblingList();
				roots.Remove(gameObject);
				roots.Insert(Mathf.Clamp(index, 0, roots.Count), gameObject);
				return;
			}
			parentTransform.children.Remove(this);
			parentTransform.children.Insert(Mathf.Clamp(index, 0, parentTransform.children.Count), this);
		}

		public void SetAsLastSibling() => SetSiblingIndex(int.MaxValue);

		public void SetAsFirstSibling() => SetSiblingIndex(0);

		public bool IsChildOf(Transform other)
		{
			for (Transform t = this; t != null; t = t.parentTransform)
			{
				if (t == other) return true;
			}
			return false;
		}

		/// <summary>Finds a child by name, or by a path of names separated by '/'.</summary>
		public Transform Find(string path)
		{
			Transform current = this;
			foreach (string part in path.Split('/'))
			{
				current = current.children.Find(c => c.name == part);
				if (current == null) return null;
			}
			return current;
		}

		internal virtual void TakeOver(Transform old)
		{
			gameObject = old.gameObject;
			localPosition = old.localPosition;
			localRotation = old.localRotation;
			localScale = old.localScale;
			parentTransform = old.parentTransform;
			if (parentTransform != null) parentTransform.children[parentTransform.children.IndexOf(old)] = this;
			children.AddRange(old.children);
			foreach (Transform child in children) child.parentTransform = this;
			old.children.Clear();
			old.destroyed = true;
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 anchorMin { get; set; } = new Vector2(0.5f, 0.5f);
		public Vector2 anchorMax { get; set; } = new Vector2(0.5f, 0.5f);
		public Vector2 sizeDelta { get; set; } = new Vector2(100f, 100f);
		public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);

		private Rect ParentRect => parent is RectTransform p ? p.rect : new Rect(0f, 0f, Screen.width, Screen.height);

		public Rect rect
		{
			get
			{
				Rect parentRect = ParentRect;
				Vector2 size = sizeDelta + Vector2.Scale(anchorMax - anchorMin, parentRect.size);
				return new Rect(-Vector2.Scale(pivot, size), size);
			}
		}

		private Vector2 AnchorReference
		{
			get
			{
				if (!(parent is RectTransform)) return Vector2.zero;
				Rect parentRect = ParentRect;
				Vector2 anchor = anchorMin + Vector2.Scale(anchorMax - anchorMin, pivot);
				return parentRect.position + Vector2.Scale(anchor, parentRect.size);
			}
		}

		public Vector2 anchoredPosition
		{
			get => (Vector2)localPosition - AnchorReference;
			set
			{
				Vector2 local = value + AnchorReference;
				localPosition = new Vector3(local.x, local.y, localPosition.z);
			}
		}

		public Vector3 anchoredPosition3D
		{
			get => new Vector3(anchoredPosition.x, anchoredPosition.y, localPosition.z);
			set
			{
				anchoredPosition = value;
				localPosition = new Vector3(localPosition.x, localPosition.y, value.z);
			}
		}
	}
}
