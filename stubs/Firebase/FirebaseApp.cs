// Stand-in for the Firebase Unity SDK core (Firebase): named apps built from options; nothing is contacted.
using System;
using System.Collections.Generic;

namespace Firebase
{
	public class AppOptions
	{
		public Uri DatabaseUrl { get; set; }
		public string ApiKey { get; set; }
		public string ProjectId { get; set; }
	}

	public class InitializationException : Exception
	{
	}

	public class FirebaseApp
	{
		private static readonly Dictionary<string, FirebaseApp> apps = new Dictionary<string, FirebaseApp>();

		static FirebaseApp()
		{
			UnityEngine.EngineLoop.Resetting += apps.Clear;
		}

		internal string Name { get; }
		internal AppOptions Options { get; }

		private FirebaseApp(AppOptions options, string name)
		{
			Options = options;
			Name = name;
		}

		// Null when no app of that name was created, like the SDK.
		public static FirebaseApp GetInstance(string name)
		{
			return apps.TryGetValue(name, out var app) ? app : null;
		}

		public static FirebaseApp Create(AppOptions options, string name)
		{
			if (options == null)
			{
				throw new ArgumentNullException(nameof(options));
			}
			if (!apps.TryGetValue(name, out var app))
			{
				apps[name] = app = new FirebaseApp(options, name);
			}
			return app;
		}
	}
}
