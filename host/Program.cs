// The start: plays the engine's part. It registers what each scene holds, loads Splash, runs the
// frame loop and obeys the typed commands read from standard input, one a line.
using System;
using CalsaLio.Loader;
using CalsaLio.Settings.ClearData;
using ErasureEndpoint;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Host
{
	public static class Program
	{
		/// <summary>Seconds of frames run after the start, before the first command is read.</summary>
		public const float BOOT_SECONDS = 3f;

		public static void Main()
		{
			Boot();
			var commands = new Commands(Console.Out);
			string line;
			while (!Application.QuitRequested && (line = Console.ReadLine()) != null)
			{
				if (!commands.Execute(line)) break;
			}
		}

		/// <summary>Starts the erasure endpoint stand-in, registers the scenes, loads Splash and runs the first seconds.</summary>
		public static void Boot()
		{
			var clearData = Resources.Load<ClearDataConfig>("ClearDataConfig");
			ErasureServer.Start(clearData.EndpointUrl, clearData.XApiKey);
			Scenes.Register();
			UnityEngine.Random.InitState(int.Parse(Environment.GetEnvironmentVariable("PLANES_SEED") ?? "1"));
			SceneManager.LoadScene(SceneName.SPLASH);
			EngineLoop.Run(BOOT_SECONDS);
		}
	}
}
