/*
 * Loads the launch config from Resources and, when it is marked remote, overrides it with JSON
 * downloaded from a fixed URL. A download error is logged and leaves the resource values in place.
 * A parse error is logged together with the received text.
 */
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

namespace CalsaLio.Loader
{
	public class WebLaunchDataLoader
	{
		private const string URL = "https://firebasestorage.googleapis.com/v0/b/YOUR_PROJECT_ID.appspot.com/o/LaunchData.json?alt=media";


		public LaunchDataConfig launchDataConfig;


		public IEnumerator Load()
		{
			// First throws if no LaunchDataConfig exists in Resources. In the editor a copy is
			// used, so applied JSON does not change the project asset.
			var resourceLaunchData = Resources.LoadAll<LaunchDataConfig>(string.Empty).First();
		
			if (Application.isEditor)
			{
				launchDataConfig = UnityEngine.Object.Instantiate(resourceLaunchData);
			}
			else
			{
				launchDataConfig = resourceLaunchData;
			}
			
			if (launchDataConfig.IsRemote)
			{
				yield return Download();
			}
		}

		private IEnumerator Download()
		{
			using (WWW www = new WWW(URL))
			{
				yield return www;

				if (www.error != null)
				{
					Debug.LogErrorFormat("LaunchData download error: {0}", www.error);
				}
				else
				{
					try
					{
						launchDataConfig.ApplyJson(www.text);
					}
					catch (Exception ex)
					{
						Debug.LogErrorFormat("LaunchData parse error: \n{0}\nJson: {1}", ex, www.text);
					}
				}
			}
		}
	}
}
