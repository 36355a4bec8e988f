// Stand-in for the Unity engine: Resources. Assets come from the data files copied beside the
// program (Resources/<path>.json, one asset a file: {"type": "Full.Type.Name", "data": {...}}),
// and from the prefabs the host registers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Resources
	{
		private static readonly Dictionary<string, Func<Object>> registered = new Dictionary<string, Func<Object>>();
		private static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		public static string Folder { get; set; } = Path.Combine(AppContext.BaseDirectory, "Resources");

		/// <summary>Registers an asset the host builds (a prefab), made once, outside every scene.</summary>
		public static void Register(string path, Func<Object> build) => registered[path] = build;

		public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;

		public static Object Load(string path) => Load(path, typeof(Object));

		public static Object Load(string path, Type type)
		{
			Object asset = LoadPath(path);
			if (asset is GameObject go && typeof(Component).IsAssignableFrom(type)) return go.GetComponent(type);
			return type.IsInstanceOfType(asset) ? asset : null;
		}

		public static T[] LoadAll<T>(string path) where T : Object => LoadAll(path, typeof(T)).Cast<T>().ToArray();

		public static Object[] LoadAll(string path, Type type)
		{
			string prefix = path.Trim('/');
			IEnumerable<string> files = Directory.Exists(Folder)
				? Directory.GetFiles(Folder, "*.json", SearchOption.AllDirectories)
					.Select(f => Path.ChangeExtension(Path.GetRelativePath(Folder, f), null).Replace('\\', '/'))
				: Enumerable.Empty<string>();
			var found = new List<Object>();
			foreach (string asset in files.Concat(registered.Keys).Distinct().OrderBy(p => p, StringComparer.Ordinal))
			{
				if (prefix.Length > 0 && asset != prefix && !asset.StartsWith(prefix + "/")) continue;
				Object o = Load(asset, type);
				if (o != null) found.Add(o);
			}
			return found.ToArray();
		}

		public static void UnloadAsset(Object asset)
		{
			foreach (var entry in loaded.Where(e => e.Value == asset).ToArray()) loaded.Remove(entry.Key);
		}

		/// <summary>Forgets every loaded asset, so the next Load reads the files again.</summary>
		public static void UnloadAll() => loaded.Clear();

		private static Object LoadPath(string path)
		{
			if (loaded.TryGetValue(path, out Object cached) && cached != null) return cached;
			Object asset = null;
			string file = Path.Combine(Folder, path + ".json");
			if (registered.TryGetValue(path, out Func<Object> build))
			{
				asset = SceneManager.BuildAsset(build);
			}
			else if (File.Exists(file))
			{
				JObject data = JObject.Parse(File.ReadAllText(file));
				Type type = FindType((string)data["type"]);
				asset = typeof(ScriptableObject).IsAssignableFrom(type) ? ScriptableObject.CreateInstance(type, false) : (Object)Activator.CreateInstance(type, true);
				asset.name = Path.GetFileName(path);
				loaded[path] = asset;
				JsonUtility.FromJsonOverwrite(data["data"]?.ToString() ?? "{}", asset);
				EngineLoop.Call(asset, "OnEnable", null);
			}
			if (asset != null) loaded[path] = asset;
			return asset;
		}

		private static Type FindType(string name)
		{
			Type type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(name)).FirstOrDefault(t => t != null);
			// A data file whose type is in no loaded assembly throws here instead of giving null.
			// Unity's Load returns null when it finds no fitting asset at a path.
			if (type == null) throw new InvalidOperationException("Resources: no type " + name);
			return type;
		}
	}
}
