using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Planes.Tests
{
	/// <summary>Gives each test a fresh world (EngineLoop.Reset) and its own, empty PlayerPrefs file.</summary>
	public abstract class TestPrefs : IDisposable
	{
		private readonly string file = Path.Combine(Path.GetTempPath(), "planes-prefs-" + Guid.NewGuid() + ".json");

		protected TestPrefs()
		{
			UnityEngine.EngineLoop.Reset();
			UnityEngine.PlayerPrefs.FilePath = file;
		}

		public void Dispose() => File.Delete(file);
	}
}
