// Stand-in for Firebase Remote Config (Firebase.RemoteConfig, static API): nothing is fetched, so every key has its static value.
using System.Threading.Tasks;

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
		public static ConfigValue GetValue(string key)
		{
			return new ConfigValue { Source = ValueSource.StaticValue, StringValue = string.Empty };
		}

		public static Task FetchAsync()
		{
			return Task.CompletedTask;
		}

		// No fetched values exist to activate.
		public static bool ActivateFetched()
		{
			return false;
		}
	}
}
