// Stand-in for Firebase Remote Config (Firebase.RemoteConfig, static API): FetchAsync reads the remote
// values, a JSON object of key (a config id) to value (that config's JSON), from the file the
// PLANES_REMOTECONFIG environment variable or FilePath names (none: nothing is fetched);
// ActivateFetched makes them the active ones. A key with no active value has its static value.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace Firebase.RemoteConfig
{
	public enum ValueSource
	{
		RemoteValue,
		DefaultValue,
		StaticValue
	}

	public struct ConfigValue
	{
		public ValueSource Source { get; internal set; }
		public string StringValue { get; internal set; }
	}

	public static class FirebaseRemoteConfig
	{
		private static Dictionary<string, string> fetched;
		private static Dictionary<string, string> active = new Dictionary<string, string>();

		public static string FilePath { get; set; } = Environment.GetEnvironmentVariable("PLANES_REMOTECONFIG");

		static FirebaseRemoteConfig()
		{
			UnityEngine.EngineLoop.Resetting += () =>
			{
				fetched = null;
				active = new Dictionary<string, string>();
			};
		}

		public static ConfigValue GetValue(string key)
		{
			return active.TryGetValue(key, out string value)
				? new ConfigValue { Source = ValueSource.RemoteValue, StringValue = value }
				: new ConfigValue { Source = ValueSource.StaticValue, StringValue = string.Empty };
		}

		/// <summary>Reads the file at once.</summary>
		public static Task FetchAsync()
		{
			fetched = FilePath == null ? new Dictionary<string, string>()
				: JObject.Parse(File.ReadAllText(FilePath)).Properties().ToDictionary(p => p.Name, p => p.Value.ToString());
			return Task.CompletedTask;
		}

		/// <summary>True when the fetched values differ from the active ones, which they then replace.</summary>
		public static bool ActivateFetched()
		{
			if (fetched == null)
			{
				return false;
			}
			bool changed = fetched.Count != active.Count
				|| fetched.Any(p => !active.TryGetValue(p.Key, out string value) || value != p.Value);
			active = fetched;
			fetched = null;
			return changed;
		}
	}
}
