using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Planes.Tests
{
	/// <summary>Gives each test its own, empty PlayerPrefs file.</summary>
	public abstract class TestPrefs : IDisposable
	{
		private readonly string file = Path.Combine(Path.GetTempPath(), "planes-prefs-" + Guid.NewGuid() + ".json");

		protected TestPrefs()
		{
			UnityEngine.PlayerPrefs.FilePath = file;
		}

		public void Dispose() => File.Delete(file);
	}
}
