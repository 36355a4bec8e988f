using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using CalsaLio.Core;
using CalsaLio.Loader;
using CalsaLio.Strange;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Planes.Tests
{
	/// <summary>Gives each test a fresh world (EngineLoop.Reset) and its own, empty PlayerPrefs file, and drops the world after it.</summary>
	public abstract class TestPrefs : IDisposable
	{
		private readonly string file = Path.Combine(Path.GetTempPath(), "planes-prefs-" + Guid.NewGuid() + ".json");

		protected TestPrefs()
		{
			UnityEngine.EngineLoop.Reset();
			UnityEngine.PlayerPrefs.FilePath = file;
		}

		public void Dispose()
		{
			UnityEngine.EngineLoop.Reset();
			File.Delete(file);
		}

		/// <summary>Runs frames until the condition holds, the erasure endpoint answering in real time.</summary>
		protected static void RunUntil(Func<bool> done)
		{
			for (int i = 0; i < 3000 && !done(); i++)
			{
				Thread.Sleep(10);
				UnityEngine.EngineLoop.Step();
			}
			UnityEngine.EngineLoop.Run(Host.Program.BOOT_SECONDS);
		}
	}

	/// <summary>Boots the whole program for each test, as the host starts it.</summary>
	public abstract class ProgramTests : TestPrefs
	{
		protected readonly Host.Commands input = new Host.Commands(TextWriter.Null);

		protected ProgramTests() => Host.Program.Boot();

		protected static T Get<T>() => HContext.GetContext<CoreContext>().injectionBinder.GetInstance<T>();

		/// <summary>The components of that type on active objects.</summary>
		protected static IEnumerable<T> Shown<T>() where T : UnityEngine.Component
			=> UnityEngine.Object.FindObjectsOfType<T>().Where(c => c.gameObject.activeInHierarchy);

		/// <summary>Taps the button of that name, then runs a second of frames.</summary>
		protected void Tap(string name)
		{
			input.Tap(name);
			UnityEngine.EngineLoop.Run(1f);
		}

		/// <summary>Clears the data from the settings window and runs until Core has booted again.</summary>
		protected void ClearData()
		{
			Scene before = SceneManager.GetSceneByName(SceneName.CORE);
			Tap("SettingsButton");
			Tap("ClearDataButton(Clone)");
			Tap("ConfirmClearDataButton");
			RunUntil(() => SceneManager.GetSceneByName(SceneName.CORE) != before && SceneManager.GetSceneByName(SceneName.CORE).isLoaded);
		}
	}
}
