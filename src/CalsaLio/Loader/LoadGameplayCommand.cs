/*
 * Reloads the gameplay scene behind the async loader screen, unloading any loaded copy first. It
 * then makes the new scene active and signals that it has loaded.
 */
using System.Collections;
using CalsaLio.AsyncLoader;
using CalsaLio.Core.Signals;
using CalsaLio.Strange;
using CalsaLio.Utils;
using UnityEngine.SceneManagement;

namespace CalsaLio.Loader
{
	public class LoadGameplayCommand : HCommand
	{
		[Inject] private IAsyncLoaderModel asyncLoader;

		[Inject] private GameSceneLoadedSignal gameSceneLoaded;


		public override void Execute()
		{
			// Keeps the command alive while the coroutine runs; Release below ends it before the
			// loaded signal fires.
			Retain();

			CoroutineManager.StartCoroutine(ReloadGameplay());
		}

		private IEnumerator ReloadGameplay()
		{
			asyncLoader.TryShow(true);

			if (SceneUtils.IsSceneLoaded(SceneName.GAMEPLAY))
			{
				yield return SceneManager.UnloadSceneAsync(SceneName.GAMEPLAY);
			}

			yield return SceneManager.LoadSceneAsync(SceneName.GAMEPLAY, LoadSceneMode.Additive);
			SceneManager.SetActiveScene(SceneManager.GetSceneByName(SceneName.GAMEPLAY));

			asyncLoader.TryHide();

			Release();

			gameSceneLoaded.Dispatch();
		}
	}
}
