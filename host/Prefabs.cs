// Builds in code what the engine's prefabs and scene objects hold: an object with its component,
// and, for every serialized reference the component leaves empty, a child object named after
// the field that holds the referenced component (art is a blank placeholder).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using CalsaLio.AsyncLoader;
using CalsaLio.Quit;
using CalsaLio.Windows;
using CalsaLio.Windows.Audio;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Host
{
	public static class Prefabs
	{
		private const BindingFlags FIELDS = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		/// <summary>A new object holding the component, under the parent, its references filled.</summary>
		public static T Make<T>(string name, Transform parent = null, int depth = 2) where T : Component
		{
			return (T)Make(typeof(T), name, parent, depth);
		}

		public static Component Make(Type type, string name, Transform parent = null, int depth = 2)
		{
			var go = new GameObject(name, typeof(RectTransform));
			if (parent != null) go.transform.SetParent(parent, false);
			Component component = type == typeof(RectTransform) ? go.transform : go.AddComponent(type);
			Fill(component, go.transform, depth);
			return component;
		}

		/// <summary>Registers a prefab built on first load, as Resources would find it.</summary>
		public static void Register<T>(string path, Action<T> setup = null) where T : Component
		{
			Resources.Register(path, () =>
			{
				T component = Make<T>(typeof(T).Name);
				setup?.Invoke(component);
				return component.gameObject;
			});
		}

		/// <summary>Registers a prefab for every window type, found by Resources as the factory
		/// asks for them.</summary>
		public static void RegisterWindows()
		{
			foreach (Type type in typeof(Window).Assembly.GetTypes().Where(t => typeof(Window).IsAssignableFrom(t) && !t.IsAbstract))
			{
				Resources.Register("Windows/" + type.Name, () =>
				{
					Component window = Make(type, type.Name);
					window.gameObject.AddComponent<WindowSound>();
					// A close button that the back key clicks (not on the loader); the quit window's quit button.
					if (!(window is AsyncLoaderWindow)) GameplayUIScenes.CloseButton<CloseWindowButton>(window.gameObject, "CloseButton");
					if (window is QuitWindow) Make<CloseApplicationButton>("QuitGameButton", window.transform);
					return window.gameObject;
				});
			}
		}

		/// <summary>Sets a serialized field, private ones included, of the component or its bases.</summary>
		public static T Set<T>(this T target, string field, object value)
		{
			for (Type t = target.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo info = t.GetField(field, FIELDS);
				if (info == null) continue;
				info.SetValue(target, value);
				return target;
			}
			throw new MissingFieldException(target.GetType().Name, field);
		}

		/// <summary>Fills the empty serialized references of a component or of a serializable
		/// object it holds; a field named as a prefab gets an object outside every scene.</summary>
		private static void Fill(object target, Transform owner, int depth)
		{
			if (depth <= 0) return;
			for (Type t = target.GetType(); t != null && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
			{
				foreach (FieldInfo field in t.GetFields(FIELDS))
				{
					bool serialized = field.IsPublic || field.IsDefined(typeof(SerializeField), true);
					if (!serialized || field.IsStatic || field.IsInitOnly) continue;
					object current = field.GetValue(target);
					if (IsHolder(field.FieldType) && current != null) Fill(current, owner, depth - 1);
					if (!IsEmpty(current)) continue;
					bool prefab = field.Name.IndexOf("prefab", StringComparison.OrdinalIgnoreCase) >= 0;
					object value = prefab
						? UnityEngine.SceneManagement.SceneManager.BuildAsset(() => Build(field.FieldType, field.Name, null, depth))
						: Build(field.FieldType, field.Name, owner, depth - 1);
					if (value != null) field.SetValue(target, value);
				}
			}
		}

		private static bool IsHolder(Type type) => type.IsClass && type.IsSerializable && !typeof(Object).IsAssignableFrom(type)
			&& !typeof(IEnumerable).IsAssignableFrom(type) && !type.IsAbstract && !typeof(Delegate).IsAssignableFrom(type);

		private static bool IsEmpty(object value) => value == null || value is Object o && o == null || value is ICollection c && c.Count == 0;

		private static object Build(Type type, string name, Transform parent, int depth)
		{
			if (type == typeof(GameObject)) return Make(typeof(RectTransform), name, parent, depth).gameObject;
			if (type == typeof(Transform) || type == typeof(RectTransform)) return Make(typeof(RectTransform), name, parent, depth);
			if (type == typeof(Graphic) || type == typeof(MaskableGraphic)) type = typeof(Image);
			if (type == typeof(TMP_Text)) type = typeof(TextMeshPro);
			if (typeof(Component).IsAssignableFrom(type) && !type.IsAbstract && !type.ContainsGenericParameters) return Make(type, name, parent, depth);
			if (IsHolder(type))
			{
				object holder = Activator.CreateInstance(type, true);
				Fill(holder, parent, depth);
				return holder;
			}
			if (typeof(Object).IsAssignableFrom(type) && !typeof(Component).IsAssignableFrom(type) && !type.IsAbstract && !typeof(ScriptableObject).IsAssignableFrom(type))
			{
				var asset = (Object)Activator.CreateInstance(type, true);
				asset.name = name;
				return asset;
			}
			return null;
		}
	}
}
