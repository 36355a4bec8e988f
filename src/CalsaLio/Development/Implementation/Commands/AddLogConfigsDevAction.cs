/*
 * Adds a debug action that opens the configs window with every loaded config and the time of the
 * last remote fetch.
 */
using CalsaLio.Config;
using CalsaLio.Development.Implementation.ConfigTabs;
using UnityEngine;

namespace CalsaLio.Development.Implementation.Commands
{
	public class AddLogConfigsDevAction : DevActionCommand
	{
		[Inject]
		private ConfigsWindow configsWindow;

		[Inject]
		private ILastConfigFetchTime lastConfigFetchTime;

		protected override void AddCommand()
		{
			AddCustomAction("Log configs", LogConfigs);
		}

		private void LogConfigs()
		{
			configsWindow.Show();
			configsWindow.PopulateConfigs(Resources.LoadAll<AbstractConfig>(string.Empty));
			configsWindow.SetLastFetch(lastConfigFetchTime.Value);
		}
	}
}
