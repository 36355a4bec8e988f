/*
 * Checks the launch data config as loaded from resources, and how ApplyJson overwrites named
 * fields, notifies OnChanged listeners, rejects malformed JSON with ArgumentException and stops
 * notifying after ResetOnChanged.
 */
using System;
using System.Linq;
using CalsaLio.Config;
using CalsaLio.Loader;
using UnityEngine;
using Xunit;

namespace Planes.Tests
{
	public class ConfigTests
	{
		[Fact]
		public void LaunchDataLoadsFromResourcesWithGdprOff()
		{
			// LoadAll with an empty path searches every resource folder; the first
			// LaunchDataConfig found is the one checked.
			LaunchDataConfig config = Resources.LoadAll<LaunchDataConfig>(string.Empty).First();

			Assert.False(config.enabledGDPR);
			Assert.False(config.IsRemote);
			Assert.Equal("LaunchDataConfig", config.ConfigID);
		}

		[Fact]
		public void ApplyJsonOverwritesNamedFieldsAndTellsListeners()
		{
			var config = ScriptableObject.CreateInstance<LaunchDataConfig>();
			AbstractConfig changed = null;
			config.OnChanged += c => changed = c;

			config.ApplyJson("{\"enabledGDPR\": true}");

			Assert.True(config.enabledGDPR);
			Assert.Same(config, changed);
			Assert.Throws<ArgumentException>(() => config.ApplyJson("{not json"));

			config.ResetOnChanged();
			changed = null;
			config.ApplyJson("{\"enabledGDPR\": false}");
			Assert.Null(changed);
		}
	}
}
