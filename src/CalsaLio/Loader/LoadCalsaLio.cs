/*
 * Startup entry point that first waits for launch data. It then either loads the GDPR scene
 * additively, or records GDPR consent, grants ads consent if none is stored and loads the Core
 * scene additively.
 */
using System.Collections;
using CalsaLio.GDPR.API;
using CalsaLio.Strange;
using CalsaLio.Utils;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace CalsaLio.Loader
{
	public class LoadCalsaLio : MonoBehaviour
	{
		private LaunchDataConfig launchDataConfig;


		private IEnumerator Start()
		{
			// launchDataConfig is only set after this finishes, so the branch below must wait for
			// it.
			yield return LoadLaunchData();

			if (launchDataConfig.enabledGDPR)
			{
				SceneManager.LoadSceneAsync(SceneName.GDPR_SCENE, LoadSceneMode.Additive);
			}
			else
			{
				PlayerConsents.SetGDPRConsent();

				if (!PlayerConsents.HasAdsConsent())
				{
					PlayerConsents.SetAdsConsent(true);
				}

				SceneManager.LoadSceneAsync(SceneName.CORE, LoadSceneMode.Additive);
			}
			
		}

		private IEnumerator LoadLaunchData()
		{
			WebLaunchDataLoader loader = new WebLaunchDataLoader();

			yield return loader.Load();

			launchDataConfig = loader.launchDataConfig;
		}
	}
}
