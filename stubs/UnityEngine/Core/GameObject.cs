// Stand-in for the Unity engine: GameObject with its components, active state, scene membership,
// component lookups (interfaces included) and AddComponent honouring RequireComponent.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal SceneData sceneData;
		private bool active = true;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name) : this(name, new Type[0]) { }

		public GameObject(string name, params Type[] types)
		{
			this.name = name;
			bool rect = types.Contains(typeof(RectTransform));
			Transform t = rect ? new RectTransform() : new Transform();
			t.gameObject = this;
			components.Add(t);
			sceneData = SceneManager.CreationScene;
			sceneData?.roots.Add(this);
			foreach (Type type in types)
			{
				if (type != typeof(RectTransform) && type != typeof(Transform)) AddComponent(type);
			}
		}

		public GameObject gameObject => this;
		public Transform transform => (Transform)components[0];
		/// <summary>
		/// Any number is stored as the layer in this stub, while Unity accepts only 0 to 31 and
		/// logs an error for anything else.
		/// </summary>
		public int layer { get; set; }
		/// <summary>
		/// Any string is taken as the tag here, unlike Unity, which throws when the tag is not
		/// defined in the project.
		/// </summary>
		public string tag { get; set; } = "Untagged";
		public bool activeSelf => active;
		public bool isStatic { get; set; }

		public bool activeInHierarchy
		{
			get
			{
				if (destroyed || !active) return false;
				Transform parent = transform.parent;
				return parent != null ? parent.gameObject.activeInHierarchy : sceneData != null && sceneData.loaded;
			}
		}

		public Scene scene => new Scene(transform.root.gameObject.sceneData);

		public bool CompareTag(string value) => tag == value;

		public void SetActive(bool value)
		{
			if (active == value || destroyed) return;
			active = value;
			EngineLoop.Reconcile(this);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent require in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				foreach (Type needed in new[] { require.m_Type0, require.m_Type1, require.m_Type2 })
				{
					if (needed != null && GetComponent(needed) == null) AddComponent(needed);
				}
			}
			if (type == typeof(RectTransform))
			{
				if (transform is RectTransform existing) return existing;
				var rect = new RectTransform();
				rect.TakeOver(transform);
				components[0] = rect;
				return rect;
			}
			var component = (Component)Activator.CreateInstance(type, true);
			if (component is MonoBehaviour) ObjectCloner.FillSerializedDefaults(component);
			component.gameObject = this;
			components.Add(component);
			EngineLoop.Reconcile(component);
			return component;
		}

		public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));

		public Component GetComponent(Type type) => components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed);

		public bool TryGetComponent<T>(out T component)
		{
			component = GetComponent<T>();
			return component != null;
		}

		public T[] GetComponents<T>() => components.Where(c => c is T && !c.destroyed).Cast<T>().ToArray();

		public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);

		public T GetComponentInChildren<T>(bool includeInactive) => GetComponentsInChildren<T>(includeInactive).FirstOrDefault();

		public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			var found = new List<T>();
			CollectInChildren(this, includeInactive, found);
			return found.ToArray();
		}

		private static void CollectInChildren<T>(GameObject go, bool includeInactive, List<T> found)
		{
			if (!includeInactive && !go.activeInHierarchy) return;
			found.AddRange(go.GetComponents<T>());
			foreach (Transform child in go.transform.children.ToArray()) CollectInChildren(child.gameObject, includeInactive, found);
		}

		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				if (!t.gameObject.activeInHierarchy) continue;
				T found = t.gameObject.GetComponent<T>();
				if (found != null) return found;
			}
			return default(T);
		}

		public T[] GetComponentsInParent<T>(bool includeInactive = false)
		{
			var found = new List<T>();
			for (Transform t = transform; t != null; t = t.parent)
			{
				if (includeInactive || t.gameObject.activeInHierarchy) found.AddRange(t.gameObject.GetComponents<T>());
			}
			return found.ToArray();
		}

		public void SendMessage(string methodName) => SendMessage(methodName, null, SendMessageOptions.RequireReceiver);

		public void SendMessage(string methodName, object value) => SendMessage(methodName, value, SendMessageOptions.RequireReceiver);

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray())
			{
				if (behaviour.destroyed) continue;
				received |= EngineLoop.Invoke(behaviour, methodName, value);
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}

		public static GameObject Find(string name)
		{
			if (name.Contains("/"))
			{
				string[] parts = name.TrimStart('/').Split(new[] { '/' }, 2);
				GameObject root = AllLoaded().FirstOrDefault(g => g.transform.parent == null && g.name == parts[0] && g.activeInHierarchy);
				Transform found = root == null ? null : root.transform.Find(parts[1]);
				return found != null && found.gameObject.activeInHierarchy ? found.gameObject : null;
			}
			return AllLoaded().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}

		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindWithTag(string tag) => AllLoaded().FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);

		/// <summary>
		/// A tag that is not defined gives an empty array here, where Unity throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) => AllLoaded().Where(g => g.tag == tag && g.activeInHierarchy).ToArray();

		internal static IEnumerable<GameObject> AllLoaded()
		{
			foreach (SceneData scene in SceneManager.LoadedScenes())
			{
				foreach (GameObject root in scene.roots.ToArray())
				{
					foreach (GameObject go in root.SelfAndDescendants()) yield return go;
				}
			}
		}

		internal IEnumerable<GameObject> SelfAndDescendants()
		{
			yield return this;
			foreach (Transform child in transform.children.ToArray())
			{
				foreach (GameObject go in child.gameObject.SelfAndDescendants()) yield return go;
			}
		}

		internal void MoveToScene(SceneData target)
		{
			if (transform.parent != null || sceneData == target) return;
			sceneData?.roots.Remove(this);
			sceneData = target;
			target?.roots.Add(this);
			EngineLoop.Reconcile(this);
		}

		internal void DestroyHierarchy()
		{
			if (destroyed) return;
			foreach (Transform child in transform.children.ToArray()) child.gameObject.DestroyHierarchy();
			foreach (Component component in components.ToArray().Reverse()) component.Teardown();
			destroyed = true;
			Transform parent = transform.parent;
			if (parent != null) parent.children.Remove(transform);
			sceneData?.roots.Remove(this);
		}
	}

	public enum SendMessageOptions
	{
		RequireReceiver,
		DontRequireReceiver
	}
}
