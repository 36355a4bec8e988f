// Stand-in for the Unity engine: Application and Debug (printed to standard output).
using System;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXEditor = 0,
		OSXPlayer = 1,
		WindowsPlayer = 2,
		WindowsEditor = 7,
		IPhonePlayer = 8,
		Android = 11,
		LinuxPlayer = 13,
		LinuxEditor = 16
	}

	public enum NetworkReachability
	{
		NotReachable,
		ReachableViaCarrierDataNetwork,
		ReachableViaLocalAreaNetwork
	}

	public static class Application
	{
		internal static bool quitRequested;

		public static bool isEditor => false;
		public static RuntimePlatform platform => RuntimePlatform.Android;
		public static string identifier { get; set; } = "com.example.planes";
		public static string dataPath => AppContext.BaseDirectory;
		public static int targetFrameRate { get; set; } = -1;
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

		/// <summary>True once Application.Quit was called; the host then stops its loop.</summary>
		public static bool QuitRequested => quitRequested;

		/// <summary>
		/// This only logs the URL; Unity hands it to the system to open.
		/// </summary>
		public static void OpenURL(string url) => Debug.Log("[Application] OpenURL " + url);

		public static void Quit()
		{
			Debug.Log("[Application] Quit");
			quitRequested = true;
		}
	}

	/// <summary>What the engine throws when its API is misused, e.g. called off the main thread.</summary>
	public class UnityException : Exception
	{
		public UnityException(string message) : base(message)
		{
		}
	}

	public static class Debug
	{
		public static bool isDebugBuild { get; set; } = true;

		public static void Log(object message) => Console.WriteLine(message);
		/// <summary>
		/// The context object is dropped, where Unity uses it to link the message to that object.
		/// </summary>
		public static void Log(object message, Object context) => Log(message);
		public static void LogFormat(string format, params object[] args) => Log(string.Format(format, args));
		public static void LogFormat(Object context, string format, params object[] args) => LogFormat(format, args);
		public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
		public static void LogWarning(object message, Object context) => LogWarning(message);
		public static void LogWarningFormat(string format, params object[] args) => LogWarning(string.Format(format, args));
		public static void LogWarningFormat(Object context, string format, params object[] args) => LogWarningFormat(format, args);
		public static void LogError(object message) => Console.WriteLine("Error: " + message);
		public static void LogError(object message, Object context) => LogError(message);
		public static void LogErrorFormat(string format, params object[] args) => LogError(string.Format(format, args));
		public static void LogErrorFormat(Object context, string format, params object[] args) => LogErrorFormat(format, args);
		public static void LogException(Exception exception) => Console.WriteLine("Exception: " + exception);
	}
}
