/*
 * Adds a debug action that deletes every saved PlayerPrefs key and then quits the application.
 */
using UnityEngine;

namespace CalsaLio.Development.Implementation.Commands
{
	public class AddClearPrefsAndQuitAction : DevActionCommand
	{
		protected override void AddCommand()
		{
			AddCustomAction("Clear player prefs and quit", ClearPrefsAndQuit);
		}
		
		private void ClearPrefsAndQuit()
		{
			PlayerPrefs.DeleteAll();
			Application.Quit();
		}
	}
}
