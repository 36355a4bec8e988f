// Stand-in for the Unity engine (UnityEngine.Object): names, Unity's null rules for destroyed
// objects, Instantiate (deep clone of a GameObject and its components), Destroy at the end of
// the frame, DontDestroyOnLoad and FindObjectOfType.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		private static int nextId;
		private readonly int instanceId = ++nextId;
		private string objectName = "";
		internal bool destroyed;

		public string name
		{
			get { return this is Component c && c.gameObject != null ? c.gameObject.name : objectName; }
			set
			{
				if (this is Component c && c.gameObject != null) c.gameObject.name = value;
				else objectName = value;
			}
		}

		public HideFlags hideFlags { get; set; }

		public int GetInstanceID() => instanceId;

		public override string ToString() => name + " (" + GetType().Name + ")";
		public override int GetHashCode() => instanceId;
		public override bool Equals(object other) => other is Object o ? this == o : other == null && destroyed;

		private static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;

		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !IsNull(o);

		public static void Destroy(Object obj) => Destroy(obj, 0f);

		public static void Destroy(Object obj, float t)
		{
			if (IsNull(obj)) return;
			EngineLoop.ScheduleDestroy(obj, t);
		}

		public static void DestroyImmediate(Object obj) => DestroyNow(obj);

		internal static void DestroyNow(Object obj)
		{
			if (IsNull(obj)) return;
			switch (obj)
			{
				case GameObject go: go.DestroyHierarchy(); break;
				case Component c: c.DestroyComponent(); break;
				default: obj.destroyed = true; break;
			}
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target is Component c ? c.gameObject : target as GameObject;
			if (go == null) return;
			go.transform.root.gameObject.MoveToScene(SceneManagement.SceneManager.DontDestroyScene);
		}

		public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));

		public static Object FindObjectOfType(Type type) => FindObjectsOfType(type).FirstOrDefault();

		public static T[] FindObjectsOfType<T>() where T : Object => FindObjectsOfType(typeof(T)).Cast<T>().ToArray();

		public static Object[] FindObjectsOfType(Type type)
		{
			var found = new List<Object>();
			foreach (GameObject go in GameObject.AllLoaded())
			{
				if (!go.activeInHierarchy) continue;
				if (type == typeof(GameObject)) { found.Add(go); continue; }
				foreach (Component c in go.components)
				{
					if (type.IsInstanceOfType(c) && (!(c is Behaviour b) || b.enabled)) found.Add(c);
				}
			}
			return found.ToArray();
		}

		public static T Instantiate<T>(T original) where T : Object => (T)Clone(original, null, false, null);

		public static T Instantiate<T>(T original, Transform parent) where T : Object => Instantiate(original, parent, false);

		public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
		{
			return (T)Clone(original, parent, worldPositionStays, null);
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return (T)Clone(original, null, false, Tuple.Create(position, rotation));
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
		{
			return (T)Clone(original, parent, false, Tuple.Create(position, rotation));
		}

		public static Object Instantiate(Object original) => Clone(original, null, false, null);

		private static Object Clone(Object original, Transform parent, bool worldPositionStays, Tuple<Vector3, Quaternion> pose)
		{
			if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			if (original is ScriptableObject so) return ObjectCloner.CloneScriptableObject(so);
			// Only a ScriptableObject, a GameObject or a component can be copied here, and any
			// other asset, such as a material, fails this cast, while Unity's Instantiate copies
			// any Object.
			GameObject source = original is Component c ? c.gameObject : (GameObject)original;
			GameObject copy = ObjectCloner.CloneGameObject(source, parent, worldPositionStays, pose);
			if (original is GameObject) return copy;
			int index = source.components.IndexOf((Component)original);
			return copy.components[index];
		}
	}

	[Flags]
	public enum HideFlags
	{
		None = 0,
		HideInHierarchy = 1,
		HideInInspector = 2,
		DontSave = 52,
		HideAndDontSave = 61
	}
}
