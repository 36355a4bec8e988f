/*
 * Unloads the splash scene if it is loaded and additively loads the gameplay UI scene, without
 * waiting for either.
 */
using CalsaLio.Strange;
using UnityEngine.SceneManagement;

namespace CalsaLio.Loader
{
	public class LoadGameplayUICommand : HCommand
	{
		public override void Execute()
		{
			if (SceneManager.GetSceneByName(SceneName.SPLASH).isLoaded)
			{
				SceneManager.UnloadSceneAsync(SceneName.SPLASH);
			}

			SceneManager.LoadSceneAsync(SceneName.GAMEPLAY_UI, LoadSceneMode.Additive);
		}
	}
}
