// Stand-in for the Unity engine: what Object.Instantiate copies. A GameObject is cloned with its
// components and children; serialized fields (public or [SerializeField], not [NonSerialized], no
// delegates) are copied deep, and references to objects inside the original point into the clone.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	internal static class ObjectCloner
	{
		internal static bool IsSerialized(FieldInfo field)
		{
			if (field.IsStatic || field.IsInitOnly || field.IsLiteral || field.IsNotSerialized) return false;
			// Backing fields of auto-properties are skipped even under [field: SerializeField],
			// which Unity serializes.
			if (field.Name.Contains("k__BackingField") || typeof(Delegate).IsAssignableFrom(field.FieldType)) return false;
			return field.IsPublic || field.IsDefined(typeof(SerializeField), true);
		}

		/// <summary>The serialized fields of a type, its base classes' first (those of Object and
		/// the engine's component bases are never serialized).</summary>
		internal static IEnumerable<FieldInfo> SerializedFields(Type type)
		{
			var chain = new List<Type>();
			for (Type t = type; t != null && t != typeof(object) && t != typeof(Object); t = t.BaseType) chain.Insert(0, t);
			return chain.SelectMany(t => t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)).Where(IsSerialized);
		}

		/// <summary>Fills what Unity's serializer never leaves null in a new script: strings,
		/// lists, arrays and [Serializable] classes.</summary>
		internal static void FillSerializedDefaults(object target)
		{
			foreach (FieldInfo field in SerializedFields(target.GetType()))
			{
				if (field.GetValue(target) != null) continue;
				Type type = field.FieldType;
				if (type == typeof(string)) field.SetValue(target, "");
				else if (type.IsArray) field.SetValue(target, Array.CreateInstance(type.GetElementType(), 0));
				else if (type.IsClass && !typeof(Object).IsAssignableFrom(type) && !typeof(Delegate).IsAssignableFrom(type)
					&& !type.IsAbstract && (type.IsSerializable || type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)))
				{
					// Dictionary counts as [Serializable] here and so is created, though Unity
					// leaves a Dictionary field null.
					field.SetValue(target, Activator.CreateInstance(type, true));
				}
			}
		}

		internal static ScriptableObject CloneScriptableObject(ScriptableObject original)
		{
			ScriptableObject copy = ScriptableObject.CreateInstance(original.GetType(), false);
			copy.name = original.name + "(Clone)";
			CopyFields(original, copy, new Dictionary<Object, Object>());
			EngineLoop.Call(copy, "Awake", null);
			EngineLoop.Call(copy, "OnEnable", null);
			return copy;
		}

		internal static GameObject CloneGameObject(GameObject original, Transform parent, bool worldPositionStays, Tuple<Vector3, Quaternion> pose)
		{
			var map = new Dictionary<Object, Object>();
			GameObject copy = SceneManagement.SceneManager.BuildAsset(() => Structure(original, map));
			copy.name = original.name + "(Clone)";
			foreach (var pair in map.ToArray())
			{
				if (pair.Key is Component from && !(from is Transform)) CopyFields(from, pair.Value, map);
			}
			var rootTransform = copy.transform;
			if (parent != null) rootTransform.SetParent(parent, worldPositionStays);
			else copy.MoveToScene(SceneManagement.SceneManager.CreationScene);
			if (pose != null) rootTransform.SetPositionAndRotation(pose.Item1, pose.Item2);
			if (original.activeSelf) copy.SetActive(true);
			return copy;
		}

		/// <summary>Makes the hierarchy and empty components; the root starts inactive.</summary>
		private static GameObject Structure(GameObject original, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(original.name, original.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
			if (!map.Any() || !original.activeSelf) copy.SetActive(false);
			copy.layer = original.layer;
			copy.tag = original.tag;
			map[original] = copy;
			Transform from = original.transform, to = copy.transform;
			map[from] = to;
			to.localPosition = from.localPosition;
			to.localRotation = from.localRotation;
			to.localScale = from.localScale;
			if (from is RectTransform rf && to is RectTransform rt)
			{
				rt.anchorMin = rf.anchorMin;
				rt.anchorMax = rf.anchorMax;
				rt.sizeDelta = rf.sizeDelta;
				rt.pivot = rf.pivot;
			}
			foreach (Component component in original.components.Skip(1))
			{
				var clone = (Component)Activator.CreateInstance(component.GetType(), true);
				clone.gameObject = copy;
				copy.components.Add(clone);
				map[component] = clone;
				if (component is Behaviour b) ((Behaviour)clone).enabled = b.enabled;
			}
			foreach (Transform child in from.children)
			{
				GameObject childCopy = Structure(child.gameObject, map);
				childCopy.transform.SetParent(to, false);
			}
			return copy;
		}

		private static void CopyFields(object from, object to, Dictionary<Object, Object> map)
		{
			foreach (FieldInfo field in SerializedFields(from.GetType())) field.SetValue(to, Copy(field.GetValue(from), map));
		}

		private static object Copy(object value, Dictionary<Object, Object> map)
		{
			switch (value)
			{
				// A null string, list or [Serializable] class stays null in the clone, while
				// Unity's serializer gives it an empty value or a new instance.
				case null: return null;
				case Object o: return map.TryGetValue(o, out Object mapped) ? mapped : o;
				case string _: return value;
				case Array array:
					Array newArray = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
					for (int i = 0; i < array.Length; i++) newArray.SetValue(Copy(array.GetValue(i), map), i);
					return newArray;
				case IList list when value.GetType().IsGenericType:
					var newList = (IList)Activator.CreateInstance(value.GetType());
					foreach (object item in list) newList.Add(Copy(item, map));
					return newList;
			}
			Type type = value.GetType();
			// A field whose class is not [Serializable] shares the original's instance here, while
			// Unity leaves such a field out, so the clone keeps its own initial value.
			if (type.IsPrimitive || type.IsEnum || !type.IsSerializable || typeof(Delegate).IsAssignableFrom(type)) return value;
			object copy = type.IsValueType ? value : Activator.CreateInstance(type, true);
			CopyFields(value, copy, map);
			return copy;
		}
	}
}
