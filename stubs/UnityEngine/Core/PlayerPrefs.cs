// Stand-in for the Unity engine: PlayerPrefs persisted in a JSON file. The file is
// playerprefs.json beside the program unless the PLANES_PLAYERPREFS environment variable or
// PlayerPrefs.FilePath points elsewhere (each test uses its own).
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		private static Dictionary<string, object> values;
		private static string filePath = Environment.GetEnvironmentVariable("PLANES_PLAYERPREFS")
			?? Path.Combine(AppContext.BaseDirectory, "playerprefs.json");

		public static string FilePath
		{
			get => filePath;
			set
			{
				filePath = value;
				values = null;
			}
		}

		private static Dictionary<string, object> Values
		{
			get
			{
				EngineLoop.CheckMainThread("PlayerPrefs");
				if (values == null)
				{
					values = (File.Exists(filePath)
						? JsonConvert.DeserializeObject<Dictionary<string, object>>(File.ReadAllText(filePath))
						: null) ?? new Dictionary<string, object>();
				}
				return values;
			}
		}

		public static bool HasKey(string key) => Values.ContainsKey(key);
		public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out object v) && v is long l ? (int)l : defaultValue;
		public static float GetFloat(string key, float defaultValue = 0f) => Values.TryGetValue(key, out object v) && v is double d ? (float)d : defaultValue;
		public static string GetString(string key, string defaultValue = "") => Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
		public static void SetInt(string key, int value) => Set(key, (long)value);
		public static void SetFloat(string key, float value) => Set(key, (double)value);
		public static void SetString(string key, string value) => Set(key, value);

		public static void DeleteKey(string key)
		{
			if (Values.Remove(key)) Save();
		}

		public static void DeleteAll()
		{
			Values.Clear();
			Save();
		}

		public static void Save()
		{
			string folder = Path.GetDirectoryName(filePath);
			if (!string.IsNullOrEmpty(folder)) Directory.CreateDirectory(folder);
			File.WriteAllText(filePath, JsonConvert.SerializeObject(Values));
		}

		private static void Set(string key, object value)
		{
			Values[key] = value;
			// Each Set writes the whole file at once in this stub, as do DeleteKey and DeleteAll.
			// Unity keeps changes in memory and writes them on Save or when the application quits.
			Save();
		}
	}
}
